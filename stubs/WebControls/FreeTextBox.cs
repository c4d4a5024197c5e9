// Stand-in for the FreeTextBox HTML editor: like the RTFBox stand-in, a plain <textarea> whose posted HTML
// comes back in Text.
namespace FreeTextBoxControls
{
	public class FreeTextBox : HangamaHouse.RTFBox
	{
	}
}
