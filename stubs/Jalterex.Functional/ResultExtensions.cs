// Stand-in for the outside library Jalterex.Functional: chaining on results.
using System;

namespace Jalterex.Functional
{
    /// <summary>
    /// Runs code on a result's value.
    /// </summary>
    public static class ResultExtensions
    {
        public static Result<T> OnSuccess<T>(this Result<T> result, Action<T> action)
        {
            if (result.IsSuccess)
            {
                action(result.Value);
            }

            return result;
        }
    }
}
