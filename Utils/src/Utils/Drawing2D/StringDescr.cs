/*
 * Holds a text alignment, Near or Far, for an element. A new instance defaults to Near, which is
 * the enum's zero value.
 */
using System;

namespace Utils.Drawing2D;

[Serializable]
public class StringDescr
{
    //*************************************************************
    // Enumerations
    //*************************************************************
    public enum AlignmentEnum
    {
        Near,
        Far,
    };
    //*************************************************************
    // Attributes
    //*************************************************************
    public AlignmentEnum Alignement;
}
