/*
 * Status codes 1 to 5; only value 1 means OK, and the rest name database, program and checksum
 * failures.
 */
using System.Runtime.CompilerServices;

namespace MelnoRio
{
    public enum __MIDL___MIDL_itf_op_base_0219_0001
    {
        calrebexStateOK = 1,
        calrebexStateInvalidDB = 2,
        calrebexStateOldDB = 3,
        calrebexStateOldProgram = 4,
        calrebexStateInvalidCheckSum = 5
    }
}
