/*
 * Holds a process-wide, mutable list of user grades, which the static constructor creates empty
 * and nothing here fills.
 */
using System.Collections.Generic;
using Calabash.Platform.Model;
using Newtonsoft.Json;

namespace Platforms.Momo
{
    internal class UserGradeHelper
    {
        internal static List<UserGrade> UserGradeList { get; set; }
        static UserGradeHelper()
        {
            UserGradeList = new List<UserGrade>();
        }
    }
}
