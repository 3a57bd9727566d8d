using System;
namespace Script
{
    /// <summary>
    /// Called by LogicExport2Lua.Reg with the cs table on top of the stack; the first commit has no
    /// function for it, so it adds none.
    /// </summary>
    static class ComponentExport2Lua
    {
        public static void Reg(IntPtr L)
        {
        }
    }
}
