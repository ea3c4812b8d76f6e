/*
 * Holds one shared Tiny instance, created when init_lock is first accessed.
 */
using TINYLib;

namespace Sandough
{
    static class init_lock
    {

        public static Tiny ob = new TinyClass();



    }

}
