/*
 * A popup that starts hidden, shows a headline and description when opened, and hides again on
 * close or submit; callers reach it through the static Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeedBackPopup : MonoBehaviour
{

	public Text HeadLine;
	public Text Description;
	public Text feedBackText;
	public Button[] Buttons;
	private static FeedBackPopup _instance;


	public static FeedBackPopup Instance {
		get { 
			if (_instance == null) {
				_instance = FindObjectOfType<FeedBackPopup> ();
			}
			return _instance;
		}
	}

	void Awake ()
	{
		// Registering here lets Instance skip the scene search once this object has woken.
		_instance = this;
		gameObject.SetActive (false);
	}

	public void Open (string headlines, string _description)
	{
		HeadLine.text = headlines;
		Description.text = _description;
		gameObject.SetActive (true);
	}

	public void Close ()
	{
		gameObject.SetActive (false);
	}

	public void FeedBackNow(){

		// Submitting only logs the typed feedback text and then hides the popup.
		Debug.Log ("FeedBack................" + feedBackText.text);
		gameObject.SetActive (false);
	}
}
