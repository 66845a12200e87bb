// Stand-in for Aspose.Cells.Drawing, which is not to be had here (it needs a paid licence key).
// A shape keeps what Workbook.Save writes as a text box through NPOI; the locks are kept here only.
using System.Collections.Generic;

namespace Aspose.Cells.Drawing
{
    public enum MsoPresetTextEffect { TextEffect1 }

    public enum ShapeLockType { Selection, ShapeType, Move, Resize, Text }

    public class FillFormat
    {
        public double Transparency { get; set; }
    }

    public class Shape
    {
        internal string Text, FontName;
        internal int Size, Row, RowOffset, Column, ColumnOffset, Height, Width;
        internal bool Bold, Italic;
        internal readonly Dictionary<ShapeLockType, bool> Locks = new Dictionary<ShapeLockType, bool>();

        public bool IsLocked { get; set; }
        public FillFormat Fill { get; } = new FillFormat();

        public void SetLockedProperty(ShapeLockType type, bool value)
        {
            Locks[type] = value;
        }
    }
}
