/*
 * Tooltip content for a UI element: a header, a body and an optional help entry built when a
 * description exists. It also flags element ids whose prefix marks a parameterless kind.
 */
namespace UI.Core.Localization
{
    public class ToolTipObject
    {
        public bool InfoAvailable { get; }
        public bool Parameterless { get; }

        /// <summary>
        /// Id is the only property that can change after construction.
        /// </summary>
        public string Id { get; set; }
        public string ToolTipHeader { get; }
        public string ToolTipBody { get; }

        public bool HaveDescription { get; }

        public ToolTipObject(string id, string label, string tooltip, string description)
        {
            Id = id;
            ToolTipHeader = label;
            ToolTipBody = tooltip;
            InfoAvailable = true;
            // The prefix test is case-sensitive, so "Label1" is not parameterless. The id must be
            // non-null or this throws.
            Parameterless = id.StartsWith("label") || id.StartsWith("group") || id.StartsWith("menu") || id.StartsWith("command")
                            || id.StartsWith("dalabel") || id.StartsWith("daheader") || id.StartsWith("status") || id.StartsWith("icons") || id.StartsWith("tableLabel")
                            || id.StartsWith("tableColumn") || id.StartsWith("fileTransfer") || id.StartsWith("ioheader") || id.StartsWith("calculator")
                            || id.StartsWith("button");

            // Without a description, HelpObject stays null and HaveDescription stays false.
            if (!string.IsNullOrEmpty(description))
            {
                HaveDescription = true;

                HelpObject = new HelpObject
                {
                    Title = label,
                    DescriptionHeader = tooltip,
                    DescriptionBody = description
                };
            }
        }

        /// <summary>
        /// Label-only form: the header and body both show the label, and no help entry is built.
        /// </summary>
        public ToolTipObject(string id, string label)
        {
            Id = id;
            ToolTipHeader = label;
            ToolTipBody = label;
            InfoAvailable = true;
            Parameterless = id.StartsWith("label") || id.StartsWith("group") || id.StartsWith("menu") || id.StartsWith("command")
                            || id.StartsWith("dalabel") || id.StartsWith("daheader") || id.StartsWith("status") || id.StartsWith("icons") || id.StartsWith("tableLabel")
                            || id.StartsWith("tableColumn") || id.StartsWith("fileTransfer") || id.StartsWith("ioheader") || id.StartsWith("calculator")
                            || id.StartsWith("button");
        }

        public HelpObject HelpObject { get; }
    }
}
