/*
 * Highlights the slot chosen in the asset menu. Every slot's texts are first dimmed to 0.7 grey
 * and every slot image hidden. Then only the slot matching SystemData's selected-phantom flag is
 * set back to white and has its image shown. UpdatePhantomView is public and runs in both Awake
 * and Start.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MenuAssetBPhantomView : MonoBehaviour 
{
    public Text[] highPhantomTexts;
    public Text[] middlePhantomTexts;
    public Text[] lowPhantomTexts;
    public Image highPhantomImage;
    public Image middlePhantomImage;
    public Image lowPhantomImage;

    void Awake()
    {
        // Taken here, before any Start, because the controller shows the panels in its Start.
        mainCtl = GetComponent<MenuAssetBControllScript>();
        UpdatePhantomView();
    }

    public void UpdatePhantomView()
    {
        // If the flag matches none of the three names, all three slots stay dimmed with no image
        // shown.
        Color darkColor = new Color(0.7f, 0.7f, 0.7f, 1);
        foreach (Text t in highPhantomTexts)
        {
            t.color = darkColor;
        }
        foreach (Text t in middlePhantomTexts)
        {
            t.color = darkColor;
        }
        foreach (Text t in lowPhantomTexts)
        {
            t.color = darkColor;
        }

        highPhantomImage.enabled = false;
        middlePhantomImage.enabled = false;
        lowPhantomImage.enabled = false;

        // highPhantomが有効なチップなら
        if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
        {
            foreach (Text t in highPhantomTexts)
            {
                t.color = new Color(1, 1, 1, 1);
            }
            highPhantomImage.enabled = true;
        }
        // MidllePhantomが有効なチップなら
        if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
        {
            foreach (Text t in middlePhantomTexts)
            {
                t.color = new Color(1, 1, 1, 1);
            }
            middlePhantomImage.enabled = true;
        }

        // LowPhantomが有効なチップなら
        if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
        {
            foreach (Text t in lowPhantomTexts)
            {
                t.color = new Color(1, 1, 1, 1);
            }
            lowPhantomImage.enabled = true;
        }
    }

    void Start()
    {
        UpdatePhantomView();
    }
}
