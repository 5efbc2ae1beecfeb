/*
 * Switches the shop tabs: the tab at ButtonOnImageIndex shows its enabled image and its section is
 * drawn on top, while every other tab shows its disabled image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopMenuButton : MonoBehaviour
{
    public GameObject[] ButtonEnabledImages;
    public Image[] ButtonDisabledImages;
    public GameObject MenuItems;

    public int ButtonOnImageIndex;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeMenu()
    {
        // ButtonDisabledImages is indexed with the same i, so it must be at least as long as
        // ButtonEnabledImages.
        for (int i = 0; i < ButtonEnabledImages.Length; i++)
        {
            if(i == ButtonOnImageIndex)
            {
                ButtonEnabledImages[i].SetActive(true);
                ButtonDisabledImages[i].enabled = false;

                // Being the last sibling makes MenuItems render above its siblings in the UI.
                MenuItems.transform.SetAsLastSibling();
            }
            else
            {
                ButtonEnabledImages[i].SetActive(false);
                ButtonDisabledImages[i].enabled = true;
            }
        }
    }
}
