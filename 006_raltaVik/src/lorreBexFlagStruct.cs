/*
 * Holds two public flags that any holder can change; the first starts true, the second false.
 */
using System;

namespace raltaVik
{
    class lorreBexFlagStruct
    {
        public Boolean lorreBexWallStartFlag = true;
        public Boolean lorreBexAgentLoginSuccessFlag = false;
    }
}
