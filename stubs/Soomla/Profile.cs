// Stand-in for Soomla Profile, the social sharing service: nothing is posted; a share prints
// what it would share.
using System;

namespace Soomla.Profile
{
    public static class SoomlaProfile
    {
        public static void Initialize()
        {
        }

        public static void MultiShare(string text, string imageFilePath)
        {
            Console.WriteLine("share: " + text);
        }
    }
}
