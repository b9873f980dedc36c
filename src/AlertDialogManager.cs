using UnityEngine;
using System;

/// <summary>
/// The script of SubMenus/AlertDialog. The opener sets the statics before creating the dialog and
/// listens to the events. Closing drops every listener, so a dialog answers only its opener.
/// </summary>
public class AlertDialogManager : MonoBehaviour {

	public static string descriptionText;
	public static int prizeValue;
	public static bool enableCloseButton;
	public static event Action AlertDialogConfirmButtonClicked;
	public static event Action AlertDialogCancelButtonClicked;

	public UILabel descriptionLabel;
	public UILabel prizeLabel;
	public GameObject closeButton;

	void Start () {
		descriptionLabel.text = descriptionText;
		prizeLabel.text = string.Empty + prizeValue;
		prizeLabel.gameObject.SetActive(prizeValue != 0);
		closeButton.SetActive(enableCloseButton);
	}

	public void ConfirmButtonClicked() {
		if (AlertDialogConfirmButtonClicked != null) {
			AlertDialogConfirmButtonClicked();
		}
		Close();
	}

	/// <summary>
	/// The cancel and the close button.
	/// </summary>
	public void CancelButtonClicked() {
		if (AlertDialogCancelButtonClicked != null) {
			AlertDialogCancelButtonClicked();
		}
		Close();
	}

	private void Close() {
		AlertDialogConfirmButtonClicked = null;
		AlertDialogCancelButtonClicked = null;
		prizeValue = 0;
		Destroy(transform.root.gameObject);
	}
}
