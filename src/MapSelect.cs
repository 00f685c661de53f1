/*
 * Track card in the picker. Init fills the name, mode, scene picture, earned stars and lock state;
 * a click on btnCard raises Click with the id and index stored by the last Init.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Track card in the track picker: shows one track and reports clicks on it.
/// </summary>
public class MapSelect : MonoBehaviour
{
    public delegate void ClickHandler(int id, int index);

    public event ClickHandler Click;

    public Text txtName;
    public Text txtMode;
    public Text txtLockedStar;
    public Image imgScene;
    public Image imgLocked;
    public Image[] stars;
    public Button btnCard;

    private int id;
    private int index;

    private void Awake()
    {
        // The listener reads id and index at click time, so a later Init changes what is reported.
        btnCard.onClick.AddListener(() => Click(id, index));
    }

    public void Init(int id, int index, string sceneName, Sprite sprite, string modeName, int star, int lockedStarNum, bool locked)
    {
        this.id = id;
        this.index = index;
        txtName.text = sceneName;
        txtMode.text = modeName;
        imgScene.sprite = sprite;
        for (int i = 0; i < stars.Length; i++)
        {
            // With star = 2 and three images, the first two show white and the third gray.
            stars[i].color = i < star ? Color.white : Color.gray;
        }
        imgLocked.gameObject.SetActive(locked);
        txtLockedStar.text = lockedStarNum.ToString();
    }
}
