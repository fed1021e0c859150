/*
 * Holds the title, description header and description body of one help entry.
 */
namespace UI.Core.Localization
{
    public class HelpObject
    {
        public string Title { get; set; }

        public string DescriptionHeader { get; set; }

        public string DescriptionBody { get; set; }
    }
}
