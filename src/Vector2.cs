namespace PolyEngine
{
    /// <summary>
    /// Integer position or size used by the block factory and the interpreter's Draw. (0, 0) is
    /// the empty value that means "not given".
    /// </summary>
    public struct Vector2
    {
        public int x;
        public int y;

        public Vector2(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 Empty()
        {
            return new Vector2(0, 0);
        }

        public static bool IsEmpty(Vector2 v)
        {
            return v.x == 0 && v.y == 0;
        }
    }

    public enum VectorDirection
    {
        Left,
        Right,
        Center
    }
}
