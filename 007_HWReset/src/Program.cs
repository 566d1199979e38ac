/*
 * Creates a Device and calls its ResetTerm with true, ignoring arguments.
 */
using datalogic.device;

namespace HWReset
{
    class Program
    {
        static void Main(string[] args)
        {
            Device d = new Device();
            d.ResetTerm(true);
        }
    }
}
