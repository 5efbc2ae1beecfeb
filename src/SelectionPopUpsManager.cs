using UnityEngine;

/// <summary>
/// The pop-ups that offer the payment machines, closed by the store once a machine is bought.
/// </summary>
public class SelectionPopUpsManager : MonoBehaviour {

	public GameObject creditCardMachinePopUp;
	public GameObject NFCMachinepopUp;
}
