/*
 * Shows a full-screen map through its own orthographic camera. Opening it enables the panel and
 * camera, switches to the wide view and pauses the game by setting Time.timeScale to 0, and
 * closing it sets the time scale back to 1. View 1 centers on the player car from
 * LevelManager.StaticInstance at CamValue2x, and view 2 does the same at CamValue4x. View 3
 * centers on cameraposformap at the FullMap size.
 */
using UnityEngine;

public partial class mipmapopenScript : MonoBehaviour
{


    //full map Data    -------------------------
    [Header("Full Map ----------------- ")]
    public GameObject FullMapPanel;
    public Camera FullMapCamera;
    /// <summary>
    /// These are orthographic half-heights. CamValue4x is exactly half of CamValue2x (1193.537
    /// against 2387.074), so view 2 shows half the height of view 1.
    /// </summary>
    public float CamValue2x = 2387.074f;
    public float CamValue4x = 1193.537f;
    public float FullMap = 855f;
    /// <summary>
    /// Sets the camera's height in every view, while x and z come from the chosen target.
    /// </summary>
    public float FullMapHeight = 250f;
    public GameObject cameraposformap;
    Vector3 CamPos;


    //  ---------------------------------------
    public void FullMapActive(bool Active)
    {
        FullMapPanel.SetActive(Active);
        FullMapCamera.enabled = Active;
        if (Active)
        {
            FullMapSwitchView(3);
            Time.timeScale = 0;

        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public void FullMapSwitchView(int number)
    {
        // Any number other than 1, 2 or 3 leaves the camera unchanged.
        switch (number)
        {
            case 1:
                CamPos.x = LevelManager.StaticInstance.playerCar.transform.position.x;
                CamPos.y = FullMapHeight;
                CamPos.z = LevelManager.StaticInstance.playerCar.transform.position.z;
                FullMapCamera.transform.position = CamPos;
                FullMapCamera.orthographicSize = CamValue2x;
                break;
            case 2:
                CamPos.x = LevelManager.StaticInstance.playerCar.transform.position.x;
                CamPos.y = FullMapHeight;
                CamPos.z = LevelManager.StaticInstance.playerCar.transform.position.z;
                FullMapCamera.transform.position = CamPos;
                FullMapCamera.orthographicSize = CamValue4x;
                break;
            case 3:
                CamPos.x = cameraposformap.transform.position.x;
                CamPos.y = FullMapHeight;
                CamPos.z = cameraposformap.transform.position.z;
                FullMapCamera.transform.position = CamPos;
                FullMapCamera.orthographicSize = FullMap;
                break;


        }
    }
}
