/*
 * Drives the data-privacy dialog and keeps the player's choice in PlayerPrefs. It publishes that
 * choice through the static DataPrivacyConcentStatus and the DataPrivacyChanged event, which the
 * ad code reads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Z_DataPrivacy_Dialog : MonoBehaviour
{
	public GameObject _Dialog;
	public Button _PrivacyPolicyButton;
	public Button _OptInButton;
	public Button _OptOutButton;
	public Text _OptInButtonTxt;
	public Text _OptOutButtonTxt;
	/// <summary>
	/// Holds 0 when no choice has been stored, 1 for opted in and 2 for opted out.
	/// </summary>
	int m_concentValue;
	string _concentStatusKey = "_z_key_dataprivacy_concent";
	public static event Action DataPrivacyChanged;

	public static Z_DataPrivacyConcent DataPrivacyConcentStatus;

	void Awake ()
	{
		m_concentValue = PlayerPrefs.GetInt (_concentStatusKey, 0);
	}

	void Start ()
	{
		if (_PrivacyPolicyButton == null || _OptInButton == null || _OptOutButton == null || _OptInButtonTxt == null || _OptOutButtonTxt == null || _Dialog == null) {
			Debug.LogError ("Missing Reference");
			return;
		}

		// A stored choice is applied again and the dialog is hidden. With no choice yet (0, or any
		// unknown value), the player is opted in and the dialog stays as it is. OptIn then stores
		// 1, so the next launch hides it.
		switch (m_concentValue) {
		case 1:
			OptIn ();
			_Dialog.SetActive (false);
			break;
		case 2:
			OptOut ();
			_Dialog.SetActive (false);
			break;
		case 0:
		default:
			OptIn ();
			break;
		}
	}

	public void OptIn ()
	{ 
		PlayerPrefs.SetInt (_concentStatusKey, 1);
		PlayerPrefs.Save ();
		DataPrivacyConcentStatus = Z_DataPrivacyConcent.optedIn;
		_OptInButton.interactable = false;
		_OptInButtonTxt.text = "Opted In";
		_OptOutButton.interactable = true;
		_OptOutButtonTxt.text = "No, Opt Out";
		// Listeners are notified only after the status and buttons are updated, so a handler that
		// reads DataPrivacyConcentStatus sees the new value.
		if (DataPrivacyChanged != null)
			DataPrivacyChanged.Invoke ();
	}

	public void OptOut ()
	{
		PlayerPrefs.SetInt (_concentStatusKey, 2);
		PlayerPrefs.Save ();
		DataPrivacyConcentStatus = Z_DataPrivacyConcent.optedOut;
		_OptOutButton.interactable = false;
		_OptOutButtonTxt.text = "Opted Out";
		_OptInButton.interactable = true;
		_OptInButtonTxt.text = "Yes, Opt In";
		if (DataPrivacyChanged != null)
			DataPrivacyChanged.Invoke ();
	}

	public void PrivacyPlicyLink ()
	{
		Application.OpenURL ("https://www.jalnotia.example/privacy-policy");
	}
}
