/*
 * Tests an input bit mask against a target mask under a chosen MatchType rule, with matching int
 * and long overloads.
 */
using Microsoft.Xna.Framework.Content;

namespace GameLibrary.Axe
{
    public class MatchTypeUtility
    {
        public static bool IsMatch(int input, int to, MatchType type)
        {
            switch (type)
            {
                case MatchType.Exact:
                    return input == to;
                case MatchType.All:
                    // For example, with to = 0b0110 and input = 0b0111, All and AnyOf pass while
                    // Exact, None and NotAll fail.
                    return (input & to) == to;
                case MatchType.AnyOf:
                    return (input & to) != 0;
                case MatchType.None:
                    // With to = 0, All and None are always true and AnyOf and NotAll are always
                    // false, whatever the input.
                    return (input & to) == 0;
                case MatchType.NotAll:
                    return (input & to) != to;
                // Any MatchType value not listed yields false.
                default:
                    return false;
            }
        }
        public static bool IsMatch(long input, long to, MatchType type)
        {
            switch (type)
            {
                case MatchType.Exact:
                    return input == to;
                case MatchType.All:
                    return (input & to) == to;
                case MatchType.AnyOf:
                    return (input & to) != 0;
                case MatchType.None:
                    return (input & to) == 0;
                case MatchType.NotAll:
                    return (input & to) != to;
                default:
                    return false;
            }
        }
    }
}
