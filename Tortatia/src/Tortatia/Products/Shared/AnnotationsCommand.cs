/*
 * Looks up, creates and prunes the entries kept in an Annotations object: elevation comments and
 * dimensions, named entries, and per-row and per-carriage entries. Row and carriage lookups reach
 * the Annotations through the object's System annotation manager and append a new entry when none
 * matches, so later calls find that entry. UpdateAnnotations first re-links row and carriage
 * entries to live objects through their stored indices and drops entries that are left unlinked or
 * repeated. It then writes the current indices back, so the removal must come before that
 * write-back, which dereferences every Row and Carriage.
 */
using Foundation.Canvas;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    public class AnnotationsCommand
    {
        /// <summary>
        /// Linear search comparing with ==; returns the first match or null and never adds an
        /// entry.
        /// </summary>
        public static AnnotationComment GetAnnotationComment(Annotations annotations, Comment2D comment)
        {
            foreach (AnnotationComment annotationComment in annotations.ElevationComments)
            {
                if (annotationComment.Comment == comment)
                {
                    return annotationComment;
                }
            }
            return null;
        }

        /// <summary>
        /// Get-or-create: a carriage without an entry gets a new one appended through
        /// AddCarriageAnnotation, so the result is never null.
        /// </summary>
        public static CarriageAnnotation GetCarriageAnnotation(Carriage carriage)
        {
            var annotations = carriage.System.GetAnnotationManager().Annotations();
            foreach (CarriageAnnotation carriageAnnotation in annotations.CarriageAnnotations)
            {
                if (carriageAnnotation.Carriage == carriage)
                {
                    return carriageAnnotation;
                }
            }
            return AddCarriageAnnotation(annotations, carriage);
        }

        /// <summary>
        /// Get-or-create by name using ordinal, case-sensitive string equality, so "Rail" and
        /// "rail" become two entries; a new NamedAnnotation is appended and then returned.
        /// </summary>
        public static NamedAnnotation GetNamedAnnotation(Annotations annotations, string name)
        {
            foreach (NamedAnnotation namedAnnotation in annotations.NamedAnnotations)
            {
                if (namedAnnotation.Name == name)
                {
                    return namedAnnotation;
                }
            }
            var annotation = new NamedAnnotation(name);
            annotations.NamedAnnotations.Add(annotation);
            return annotation;
        }

        /// <summary>
        /// Same get-or-create rule as GetNamedAnnotation but on the separate
        /// NamedCommentAnnotations list, so one name can have an entry in each list.
        /// </summary>
        public static NamedCommentAnnotation GetNamedCommentAnnotation(Annotations annotations, string name)
        {
            foreach (NamedCommentAnnotation namedCommentAnnotation in annotations.NamedCommentAnnotations)
            {
                if (namedCommentAnnotation.Name == name)
                {
                    return namedCommentAnnotation;
                }
            }
            var annotation = new NamedCommentAnnotation(name);
            annotations.NamedCommentAnnotations.Add(annotation);
            return annotation;
        }

        /// <summary>
        /// Get-or-create for rows, mirroring GetCarriageAnnotation.
        /// </summary>
        public static RowAnnotation GetRowAnnotation(Row row)
        {
            var annotations = row.System.GetAnnotationManager().Annotations();
            foreach (RowAnnotation rowAnnotation in annotations.RowAnnotations)
            {
                if (rowAnnotation.Row == row)
                {
                    return rowAnnotation;
                }
            }
            return AddRowAnnotation(annotations, row);
        }

        /// <summary>
        /// Appends 10 empty dimensions to DimRailX and 5 to DimLesRails without clearing first, so
        /// a second call on fresh lists leaves 20 and 10.
        /// </summary>
        public static void Initialize(Annotations annotations)
        {
            for (var i = 1; i <= 10; i++)
            {
                annotations.DimRailX.Add(new Dimension2D());
            }
            for (var i = 1; i <= 5; i++)
            {
                annotations.DimLesRails.Add(new Dimension2D());
            }
        }

        /// <summary>
        /// Removes only the first entry for this comment, and an unknown comment is a no-op; the
        /// search runs twice, once to test and once to get the entry to remove.
        /// </summary>
        public static void RemoveElevationComment(Annotations annotations, Comment2D comment)
        {
            if (GetAnnotationComment(annotations, comment) != null)
            {
                annotations.ElevationComments.Remove(GetAnnotationComment(annotations, comment));
            }
        }

        /// <summary>
        /// Returns the first ElevationDimensions entry whose Dimension equals dimension under ==,
        /// or null.
        /// </summary>
        public static AnnotationDimension GetAnnotationDimension(Annotations annotations, Dimension2D dimension)
        {
            foreach (AnnotationDimension annotationDim in annotations.ElevationDimensions)
            {
                if (annotationDim.Dimension == dimension)
                {
                    return annotationDim;
                }
            }
            return null;
        }

        /// <summary>
        /// No-op for an unknown dimension; otherwise only the first matching entry is removed.
        /// </summary>
        public static void RemoveElevationDimension(Annotations annotations, Dimension2D dimension)
        {
            if (GetAnnotationDimension(annotations, dimension) == null)
            {
                return;
            }
            annotations.ElevationDimensions.Remove(GetAnnotationDimension(annotations, dimension));
        }

        /// <summary>
        /// Does nothing while MoSystemLibrary.Instance.HasNoUpdate() is true. Load must run before
        /// Save because it removes entries with a null Row or Carriage, which SaveReferences would
        /// dereference.
        /// </summary>
        public static void UpdateAnnotations(Annotations annotations, CoreSystem system)
        {
            if (MoSystemLibrary.Instance.HasNoUpdate())
            {
                return;
            }
            LoadReferences(annotations, system);
            SaveReferences(annotations, system);
        }

        /// <summary>
        /// Appends unconditionally; callers in this class reach it only after their lookup has
        /// failed.
        /// </summary>
        static CarriageAnnotation AddCarriageAnnotation(Annotations annotations, Carriage carriage)
        {
            var carriageAnnotation = new CarriageAnnotation { Carriage = carriage };
            annotations.CarriageAnnotations.Add(carriageAnnotation);
            return carriageAnnotation;
        }

        static RowAnnotation AddRowAnnotation(Annotations annotations, Row row)
        {
            var rowAnnotation = new RowAnnotation { Row = row };
            annotations.RowAnnotations.Add(rowAnnotation);
            return rowAnnotation;
        }

        /// <summary>
        /// Re-linking runs first so entries can recover a reference from their stored indices
        /// before null entries are removed. A system that is not a BaseSystem becomes null through
        /// 'as', so nothing is re-linked, but null and duplicate removal still run.
        /// </summary>
        static void LoadReferences(Annotations annotations, CoreSystem system)
        {
            LoadReferences_RowAnnotations(annotations, system as BaseSystem);
            LoadReferences_CarriageAnnotations(annotations, system as BaseSystem);
            RemoveNullRowAnnotations(annotations);
            RemoveNullCarriageAnnotations(annotations);
            RemoveDuplicateRowAnnotations(annotations);
            RemoveDuplicateCarriageAnnotations(annotations);
        }

        /// <summary>
        /// Like the row version, this method does nothing when system is null. An annotation with
        /// no Carriage finds its carriage again from the stored RowIndex and CarriageIndex, and an
        /// annotation whose Carriage is no longer in any row is cleared.
        /// </summary>
        static void LoadReferences_CarriageAnnotations(Annotations annotations, BaseSystem system)
        {
            foreach (CarriageAnnotation carriageAnnotation in annotations.CarriageAnnotations)
            {
                if (system != null)
                {
                    var row = system.ManagerRows.GetRow(carriageAnnotation.RowIndex);
                    if (carriageAnnotation.Carriage == null)
                    {
                        if (row != null)
                        {
                            carriageAnnotation.Carriage = row.Carriages.GetSafe(carriageAnnotation.CarriageIndex);
                        }
                    }
                    else if (carriageAnnotation.Carriage.GetRowIndex() < 0)
                    {
                        carriageAnnotation.Carriage = null;
                    }
                }
            }
        }

        /// <summary>
        /// An entry without a Row is re-linked through ManagerRows.GetRow(RowIndex). An entry whose
        /// Row is not in ManagerRows.Rows is cleared so that RemoveNullRowAnnotations drops it. A
        /// row found by re-linking is not checked again in this pass.
        /// </summary>
        static void LoadReferences_RowAnnotations(Annotations annotations, BaseSystem system)
        {
            if (system == null)
            {
                return;
            }
            foreach (RowAnnotation rowAnnotation in annotations.RowAnnotations)
            {
                if (rowAnnotation.Row == null)
                {
                    rowAnnotation.Row = system.ManagerRows.GetRow(rowAnnotation.RowIndex);
                }
                else if (!system.ManagerRows.Rows.Contains(rowAnnotation.Row))
                {
                    rowAnnotation.Row = null;
                }
            }
        }

        /// <summary>
        /// Keeps the first entry for each Carriage and removes later ones: entries for C1, C2, C1
        /// leave the first two. Removal waits until after the loop so the collection is not changed
        /// while it is being enumerated.
        /// </summary>
        static void RemoveDuplicateCarriageAnnotations(Annotations annotations)
        {
            var removedAnnotations = new GenericCollection<CarriageAnnotation>();
            var carriages = new GenericCollection<Carriage>();
            foreach (CarriageAnnotation carriageAnnotation in annotations.CarriageAnnotations)
            {
                if (carriages.Contains(carriageAnnotation.Carriage))
                {
                    removedAnnotations.Add(carriageAnnotation);
                }
                else
                {
                    carriages.Add(carriageAnnotation.Carriage);
                }
            }
            foreach (CarriageAnnotation carriageAnnotation in removedAnnotations)
            {
                annotations.CarriageAnnotations.Remove(carriageAnnotation);
            }
        }

        /// <summary>
        /// Same first-wins rule as the carriage version, keyed on Row.
        /// </summary>
        static void RemoveDuplicateRowAnnotations(Annotations annotations)
        {
            var removedAnnotations = new GenericCollection<RowAnnotation>();
            var rows = new GenericCollection<Row>();
            foreach (RowAnnotation rowAnnotation in annotations.RowAnnotations)
            {
                if (rows.Contains(rowAnnotation.Row))
                {
                    removedAnnotations.Add(rowAnnotation);
                }
                else
                {
                    rows.Add(rowAnnotation.Row);
                }
            }
            foreach (RowAnnotation rowAnnotation in removedAnnotations)
            {
                annotations.RowAnnotations.Remove(rowAnnotation);
            }
        }

        /// <summary>
        /// Collects entries with a null Carriage, then removes them after the loop.
        /// </summary>
        static void RemoveNullCarriageAnnotations(Annotations annotations)
        {
            var removedAnnotations = new GenericCollection<CarriageAnnotation>();
            foreach (CarriageAnnotation carriageAnnotation in annotations.CarriageAnnotations)
            {
                if (carriageAnnotation.Carriage == null)
                {
                    removedAnnotations.Add(carriageAnnotation);
                }
            }
            foreach (CarriageAnnotation carriageAnnotation in removedAnnotations)
            {
                annotations.CarriageAnnotations.Remove(carriageAnnotation);
            }
        }

        /// <summary>
        /// Row counterpart of RemoveNullCarriageAnnotations.
        /// </summary>
        static void RemoveNullRowAnnotations(Annotations annotations)
        {
            var removedAnnotations = new GenericCollection<RowAnnotation>();
            foreach (RowAnnotation rowAnnotation in annotations.RowAnnotations)
            {
                if (rowAnnotation.Row == null)
                {
                    removedAnnotations.Add(rowAnnotation);
                }
            }
            foreach (RowAnnotation rowAnnotation in removedAnnotations)
            {
                annotations.RowAnnotations.Remove(rowAnnotation);
            }
        }

        /// <summary>
        /// Records each entry's current row and carriage indices, which LoadReferences uses to
        /// re-link an entry whose reference is null. It dereferences every Row and Carriage, so it
        /// relies on LoadReferences having removed the null ones.
        /// </summary>
        static void SaveReferences(Annotations annotations, CoreSystem system)
        {
            foreach (RowAnnotation rowAnnotation in annotations.RowAnnotations)
            {
                rowAnnotation.RowIndex = rowAnnotation.Row.GetRowIndex();
            }
            foreach (CarriageAnnotation carriageAnnotation in annotations.CarriageAnnotations)
            {
                carriageAnnotation.RowIndex = carriageAnnotation.Carriage.GetRowIndex();
                carriageAnnotation.CarriageIndex = carriageAnnotation.Carriage.GetCarriageIndex();
            }
        }
    }
}
