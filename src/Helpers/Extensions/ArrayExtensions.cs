namespace UI.Core.Helpers.Extensions
{
    /// <summary>
    /// Helpers for arrays.
    /// </summary>
    public static class ArrayExtensions
    {
        /// <summary>
        /// The element at index, or null past the end.
        /// </summary>
        public static object TryGetValue(this object[] array, int index)
        {
            return index < array.Length ? array[index] : null;
        }
    }
}
