using UnityEngine;

public class SpecialOffer : MonoBehaviour
{
    public MyInAppPurchase myInAppPurchase;

    public GameObject thisPopUp;
    public PopUps myPopUpScript;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Starts the special package purchase, then closes the offer popup whatever the result.
    /// </summary>
    public void SpecialPackage()
    {
        Debug.Log("-- SpecialPackage --");
        if (SoundController._soundController)
        {
            SoundController._soundController.Play_StorePurchase();
        }
        myInAppPurchase.SpecialPackage();
        myPopUpScript.DisablePopUpFunction();
    }

    public void CrossButton()
    {
        myPopUpScript.DisablePopUpFunction();
    }
}
