// Stand-in for the Syncfusion controls: the visual style and Office 2007 colour theme names the designers set.
namespace Syncfusion.Windows.Forms
{
    public enum VisualStyle { Default, Metro, Office2007, Office2010, Office2016Colorful }

    public enum Office2007Theme { Blue, Silver, Black, Managed, Custom }
}
