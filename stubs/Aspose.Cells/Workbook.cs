// Stand-in for Aspose.Cells, which is not to be had here (it needs a paid licence key).
// It holds only the members DOCXMigrator calls, and does the work on NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using Aspose.Cells.Drawing;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public enum SaveFormat { Auto }

    public class Worksheet
    {
        internal ISheet Sheet;
        public ShapeCollection Shapes { get; } = new ShapeCollection();
    }

    public class ShapeCollection : List<Shape>
    {
        /// <summary>
        /// The effect argument is ignored and the shape is later written as a plain text box,
        /// whereas Aspose.Cells adds a WordArt shape in the chosen preset.
        /// </summary>
        public Shape AddTextEffect(MsoPresetTextEffect effect, string text, string fontName, int size, bool bold, bool italic,
            int row, int rowOffset, int column, int columnOffset, int height, int width)
        {
            var shape = new Shape { Text = text, FontName = fontName, Size = size, Bold = bold, Italic = italic,
                Row = row, RowOffset = rowOffset, Column = column, ColumnOffset = columnOffset, Height = height, Width = width };
            Add(shape);
            return shape;
        }
    }

    public class Workbook
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();

        public Workbook(string file)
        {
            using (var stream = File.OpenRead(file))
            {
                IWorkbook book = WorkbookFactory.Create(stream);
                for (int i = 0; i < book.NumberOfSheets; i++)
                    Worksheets.Add(new Worksheet { Sheet = book.GetSheetAt(i) });
            }
        }

        // Auto: the target's extension names the format, .xls for Excel 97-2003, any other for Open XML.
        public void Save(string file, SaveFormat format)
        {
            IWorkbook target = file.ToLower().EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            var styles = new Dictionary<string, ICellStyle>();
            foreach (Worksheet source in Worksheets)
            {
                ISheet sheet = target.CreateSheet(source.Sheet.SheetName);
                foreach (IRow row in source.Sheet)
                {
                    IRow newRow = sheet.CreateRow(row.RowNum);
                    foreach (ICell cell in row.Cells)
                        CopyCell(cell, newRow.CreateCell(cell.ColumnIndex), target, styles);
                }
                foreach (Shape shape in source.Shapes)
                    WriteShape(shape, sheet, target);
            }
            using (var stream = File.Create(file))
                target.Write(stream);
        }

        /// <summary>
        /// Only the value and the number format are copied, so fonts, borders, fills, column widths
        /// and merges are lost, unlike Aspose.Cells, which keeps the whole sheet on a load and
        /// save.
        /// </summary>
        private static void CopyCell(ICell cell, ICell copy, IWorkbook target, Dictionary<string, ICellStyle> styles)
        {
            switch (cell.CellType)
            {
                case CellType.String: copy.SetCellValue(cell.StringCellValue); break;
                case CellType.Numeric: copy.SetCellValue(cell.NumericCellValue); break;
                case CellType.Boolean: copy.SetCellValue(cell.BooleanCellValue); break;
                case CellType.Formula: copy.SetCellFormula(cell.CellFormula); break;
                case CellType.Error: copy.SetCellErrorValue(cell.ErrorCellValue); break;
            }
            string numberFormat = cell.CellStyle.GetDataFormatString();
            if (numberFormat == null || numberFormat == "General")
                return;
            if (!styles.TryGetValue(numberFormat, out ICellStyle style))
            {
                style = target.CreateCellStyle();
                style.DataFormat = target.CreateDataFormat().GetFormat(numberFormat);
                styles[numberFormat] = style;
            }
            copy.CellStyle = style;
        }

        // Offsets, height and width are in pixels, taken as default cells of 64 by 20 pixels.
        private static void WriteShape(Shape shape, ISheet sheet, IWorkbook target)
        {
            IDrawing drawing = sheet.CreateDrawingPatriarch();
            int column = shape.Column + shape.ColumnOffset / 64, row = shape.Row + shape.RowOffset / 20;
            IClientAnchor anchor = drawing.CreateAnchor(0, 0, 0, 0, column, row,
                column + Math.Max(1, shape.Width / 64), row + Math.Max(1, shape.Height / 20));
            IFont font = target.CreateFont();
            font.FontName = shape.FontName;
            font.FontHeightInPoints = shape.Size;
            font.IsBold = shape.Bold;
            font.IsItalic = shape.Italic;
            IRichTextString text = target.GetCreationHelper().CreateRichTextString(shape.Text);
            text.ApplyFont(font);
            // Any transparency above zero drops the fill entirely, and the shape's locks and
            // IsLocked are never written, whereas Aspose.Cells applies the given degree of
            // transparency and the locks.
            bool noFill = shape.Fill.Transparency > 0;
            if (drawing is HSSFPatriarch patriarch)
            {
                HSSFSimpleShape box = patriarch.CreateTextbox(anchor);
                box.String = text;
                box.IsNoFill = noFill;
            }
            else
            {
                XSSFTextBox box = ((XSSFDrawing)drawing).CreateTextbox(anchor);
                box.SetText((XSSFRichTextString)text);
                box.IsNoFill = noFill;
            }
        }
    }
}
