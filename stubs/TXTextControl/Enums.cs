// Stand-in for TX Text Control (TXTextControl, commercial): the enumerations and small types its callers
// name (RTFViewer and its designer).
using System.ComponentModel;

namespace TXTextControl
{
    public enum EditMode { Edit, ReadOnly }

    public enum ViewMode { Normal, Seamless }

    public enum BorderStyle { None, FixedSingle, Sunken }

    [System.Flags]
    public enum FindOptions { MatchCase = 1, NoMessageBox = 2 }

    /// <summary>Formats of Save(file, …); RichTextFormat is also read by Load.</summary>
    public enum StreamType { RichTextFormat, AdobePDF, WordprocessingML }

    public enum BinaryStreamType { AdobePDF }

    public enum StringStreamType { RichTextFormat }

    /// <summary>Buttons of the button bar (0: no button).</summary>
    public enum Button
    {
        CutToClipboard = 1, CopyToClipboard, PasteFromClipboard, Bold, Italic, Underline, Superscript, Subscript,
        AlignLeft, AlignRight, AlignCenter, ApplyBulletList, ApplyNumberList,
    }

    /// <summary>A position in the text (a character index).</summary>
    public class InputPosition
    {
        public InputPosition(int textPosition)
        {
            TextPosition = textPosition;
        }

        public int TextPosition { get; }
    }

    /// <summary>Page margins in hundredths of an inch.</summary>
    public class PageMargins
    {
        public double Left { get; set; } = 100;
        public double Top { get; set; } = 100;
        public double Right { get; set; } = 100;
        public double Bottom { get; set; } = 100;
    }

    /// <summary>Page size in hundredths of an inch (A4 unless set).</summary>
    public class PageSize
    {
        public double Width { get; set; } = 826.8;
        public double Height { get; set; } = 1169.3;
    }

    public class TextContextMenuEventArgs : CancelEventArgs
    {
    }

    public delegate void TextContextMenuEventHandler(object sender, TextContextMenuEventArgs e);
}
