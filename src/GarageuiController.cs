/*
 * Runs the garage screen's menu. Escape or the back button shows the loading overlay, sets a
 * static flag and loads the Home scene, and two other handlers swap which of the shop and garage
 * panels is visible.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Advertisements;

public class GarageuiController : MonoBehaviour
{
    /// <summary>
    /// This is static, so it outlives the scene change in BacktoHome. It is set to true just before
    /// Home loads.
    /// </summary>
    public static bool isFromMountainDrive;
    public GameObject LoadingMenuObj;
    public GameObject ShopPanel;
    public GameObject garagePanel;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            BacktoHome();
        }
    }
    public void BacktoHome()
    {
        LoadingMenuObj.SetActive(true);
        isFromMountainDrive = true;
        SceneManager.LoadScene("Home");
    }
    public void EarnRewaded()
    {
    }
    public void InApp()
    {
        ShopPanel.SetActive(true);
        garagePanel.SetActive(false);
    }
    public void backtogarageFromShop()
    {
        ShopPanel.SetActive(false);
        garagePanel.SetActive(true);
    }
}
