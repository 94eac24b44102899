// Stand-in for BELROVEL.Upgrade.exe, which BELROVEL.Tools' Upgrade button starts: that program is not in
// this repository. It only says so.
using System;

namespace BELROVEL.Upgrade
{
    static class Program
    {
        static void Main()
        {
            Console.WriteLine("BELROVEL.Upgrade.exe stand-in: the upgrade program is not in this repository.");
        }
    }
}
