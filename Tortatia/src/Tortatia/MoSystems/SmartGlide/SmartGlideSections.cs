/*
 * Holds a depth and a list of section lengths, with the first eleven lengths exposed as the fixed
 * properties Section0 to Section10. Reads go through GetSafe, and a write is dropped unless its
 * index exists, so Count must be raised before a new length can be stored. Build replaces the
 * depth and every length in one call.
 */
using Utils.Core;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideSections
    {
        public GenericCollection<float> Sections = new GenericCollection<float>();
         public float Depth;
        
         #region Properties
         public int Count
         {
             get => Sections.Count;

             set
             {
                 // Zeros are appended up to the requested count before SetSize runs, so growing
                 // from 3 to 5 adds two lengths of 0.
                 while (Sections.Count < value)
                     Sections.Add(0);

                 this.Sections.SetSize(value);
             }
         }

         public float Section0
         {
             get => GetSection(0);
             set => SetSection(0, value);
         }

         public float Section1
         {
             get => GetSection(1);
             set => SetSection(1, value);
         }

         public float Section2
         {
             get => GetSection(2);
             set => SetSection(2, value);
         }

         public float Section3
         {
             get => GetSection(3);
             set => SetSection(3, value);
         }

         public float Section4
         {
             get => GetSection(4);
             set => SetSection(4, value);
         }

         public float Section5
         {
             get => GetSection(5);
             set => SetSection(5, value);
         }

         public float Section6
         {
             get => GetSection(6);
             set => SetSection(6, value);
         }

         public float Section7
         {
             get => GetSection(7);
             set => SetSection(7, value);
         }

         public float Section8
         {
             get => GetSection(8);
             set => SetSection(8, value);
         }

         public float Section9
         {
             get => GetSection(9);
             set => SetSection(9, value);
         }

         public float Section10
         {
             get => GetSection(10);
             set => SetSection(10, value);
         }

         #endregion Properties

         /// <summary>
         /// The list is cleared first so entries from an earlier build don't linger. Any input
         /// beyond eleven entries is reachable only through Sections, not through the named
         /// properties.
         /// </summary>
         public void Build(float depth, float[] sections)
         {
             Depth = depth;

             this.Sections.Clear();
             foreach (float section in sections)
                 this.Sections.Add(section);
         }

         #region Helpers
         private float GetSection(int index) => Sections.GetSafe(index);

         private void SetSection(int index, float value)
         {
             // Writes apply only when Sections.Exists(index) holds, and are otherwise dropped
             // without error. For example, with 2 sections, setting Section5 to 900 changes
             // nothing.
             if (Sections.Exists(index))
                 this.Sections[index] = value;
         }

         #endregion Helpers
    }
}
