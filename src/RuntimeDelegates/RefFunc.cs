/*
 * Declares a generic delegate that takes two values and a third by reference, returning TResult.
 */
using System.Windows.Threading;

namespace RuntimeDelegates
{
    internal delegate TResult RefFunc<T1, T2, T3, TResult>(T1 arg1, T2 arg2, ref T3 arg3);
}
