using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One skin in the skin window; its place in GameplayController.skinObjects is its skin id.
/// </summary>
public class SkinObject : MonoBehaviour
{
    public int skinID;
    public GameObject representativePrefab;
    public GameObject lockedSign;
    public Button chooseButton;

    public void Initialize()
    {
        bool unlocked = PlayerData.Instance.CheckSkinUnlocked(skinID);
        lockedSign.SetActive(!unlocked);
        chooseButton.interactable = unlocked;
    }

    public void Unlock()
    {
        lockedSign.SetActive(false);
        chooseButton.interactable = true;
    }

    public void ChooseThisSkin()
    {
        GameplayController.instance.ChangeChosenSkin(skinID, transform.position, representativePrefab);
    }
}
