// Stand-in for the outside NeoTabControlLibrary: margins a renderer asks for.
namespace NeoTabControlLibrary.CommonObjects
{
    public struct DrawingOffset
    {
        public DrawingOffset(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }
}
