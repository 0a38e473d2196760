namespace Syrevex.Customizer
{
    /// <summary>
    /// Two values kept together, such as a hotkey's attribute name ("Ref" or "Cmd") and its gesture.
    /// </summary>
    public class Pair<T, U>
    {
        public Pair(T first, U second)
        {
            First = first;
            Second = second;
        }

        public T First { get; private set; }

        public U Second { get; private set; }
    }
}
