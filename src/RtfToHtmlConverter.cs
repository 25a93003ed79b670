/*
 * Supplies the HTML-specific pieces the base converter asks for: an inline style attribute built
 * from character attributes, span as the text wrapper tag, and a br tag for each newline.
 */
namespace RtfToHtml
{
    public class RtfToHtmlConverter : RtfToXmlMarkup
    {
        protected override string BuildStyleString(CharacterAttributes ca)
        {
            // The result is only the quoted style attribute, not a whole tag.
            string SpanOpen = "style=\"";
            string SpanClose = "\"";
            string FC = "color:"; string FCClose = ";";
            string FI = "font-style:"; string FIClose = ";";
            string FB = "font-weight:"; string FBClose = ";";
            string FU = "text-decoration:"; string FUClose = ";";
            string retval = SpanOpen;

            // Color is always written, even for plain text.
            retval += FC + ConvertColorToRGBHex(ca.Color) + FCClose;

            if (ca.Italic)
            {
                retval += FI + "italic" + FIClose;
            }

            if (ca.Bold)
            {
                retval += FB + "bold" + FBClose;
            }

            // Both decorations share one text-decoration declaration, giving "underline
            // line-through", because a second declaration would override the first.
            if (ca.Underline)
            {
                retval += FU + "underline" + (ca.StrikeOut ? " line-through" : "") + FUClose;
            }
            else if (ca.StrikeOut)
            {
                retval += FU + "line-through" + FUClose;
            }
            retval += SpanClose;

            return retval;
        }
        protected override string GetTextSpanTagName()
        {
            return "span";
        }

        /// <summary>
        /// For HTML, put a br tag as a newline character
        /// </summary>
        protected override void applyNewLineToMarkup(ref string htmlfrag, CharacterAttributes attribs)
        {
            // The attributes are not used.
            htmlfrag += "<br />";
        }
    }
}
