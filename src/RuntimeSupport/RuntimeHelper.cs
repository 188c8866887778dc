/*
 * Empty initialization points: a static method, an instance constructor and a static constructor,
 * all marked so the JIT never inlines them.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal class RuntimeHelper
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeHelper()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeHelper()
        {
        }
    }
}
