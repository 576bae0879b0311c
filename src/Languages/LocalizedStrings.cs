/*
 * Exposes one static Resource instance through an instance property, so every LocalizedStrings
 * object returns the same resources.
 */
namespace Dotty.Languages
{
    public class LocalizedStrings
    {
        public LocalizedStrings()
        {
        }

        private static Resource localizedresources = new Resource();

        public Resource LocalizedResources { get { return localizedresources; } }
    }
}
