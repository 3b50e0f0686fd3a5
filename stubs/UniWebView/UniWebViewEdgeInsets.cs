// Stand-in for the UniWebView plug-in's inset type: the margins of the web view on the screen.
public class UniWebViewEdgeInsets
{
    public int top;
    public int left;
    public int bottom;
    public int right;

    public UniWebViewEdgeInsets(int top, int left, int bottom, int right)
    {
        this.top = top;
        this.left = left;
        this.bottom = bottom;
        this.right = right;
    }

    public override string ToString()
    {
        return "(top " + top + ", left " + left + ", bottom " + bottom + ", right " + right + ")";
    }
}
