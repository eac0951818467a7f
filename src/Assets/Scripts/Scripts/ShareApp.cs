/*
 * Opens a mail draft with no recipient, its subject and body percent-escaped so the Cyrillic text
 * and the link survive in the mailto URL.
 */
using UnityEngine;

public class ShareApp : MonoBehaviour {

	string zagolovok = "Учим буквы вместе";
	string ssilka = "https://play.google.com/store/apps/details?id=com.example.lettersapp";

	public void shareText()
	{
		Application.OpenURL("mailto:?subject=" + System.Uri.EscapeDataString(zagolovok) + "&body=" + System.Uri.EscapeDataString("Давай учить арабские буквы вместе! " + ssilka));
	}
}
