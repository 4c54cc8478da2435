using System.Linq;
using System.Text.RegularExpressions;

namespace BribeNor
{
    /// <summary>
    /// Checks for the email matches and hrefs that the form finds in page content.
    /// </summary>
    public class RegexUtilities
    {
        private static readonly Regex EmailRegex = new Regex(@"^([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5})$");
        // Endings of file names such as "logo@2x.png" that the email pattern also matches.
        private static readonly string[] FileExtensions = { "png", "jpg", "jpeg", "gif", "bmp", "js", "css", "svg", "webp" };

        /// <summary>
        /// True for an address with no leading, trailing or doubled dot in its local part or domain,
        /// and whose top-level domain is not a file extension.
        /// </summary>
        public bool IsValidEmail(string email)
        {
            Match m = EmailRegex.Match(email ?? "");
            if (!m.Success)
                return false;
            foreach (string part in new[] { m.Groups[1].Value, m.Groups[2].Value + "." + m.Groups[3].Value })
            {
                if (part.StartsWith(".") || part.EndsWith(".") || part.Contains(".."))
                    return false;
            }
            return !FileExtensions.Contains(m.Groups[3].Value.ToLowerInvariant());
        }

        /// <summary>
        /// False for empty values, page anchors ("#...") and javascript:, mailto: and tel: links.
        /// </summary>
        public bool IsValidHref(string href)
        {
            if (string.IsNullOrWhiteSpace(href))
                return false;
            string h = href.Trim().ToLowerInvariant();
            return !(h.StartsWith("#") || h.StartsWith("javascript:") || h.StartsWith("mailto:") || h.StartsWith("tel:"));
        }
    }
}
