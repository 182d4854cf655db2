/*
 * Three shared static string-to-int maps; each stays null until assigned.
 */
using System.Collections.Generic;
class SharedDictionaries{
    internal static Dictionary<string, int> FirstMap;
    internal static Dictionary<string, int> SecondMap;
    internal static Dictionary<string, int> ThirdMap;
}
