// Stand-in for the outside library Jalterex.Functional: an outcome that carries a value.
namespace Jalterex.Functional
{
    /// <summary>
    /// Success with a value, or failure with an error text.
    /// </summary>
    public class Result<T> : Result
    {
        internal Result(T value, bool isSuccess, string error) : base(isSuccess, error)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
