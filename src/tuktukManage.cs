/*
 * Moves the camera and spawns the selected vehicle prefab at spawn points taken from this object's
 * Transform hierarchy. Start collects every Transform from GetComponentsInChildren, which includes
 * this object's own Transform first, so spawn points begin at index 1. SELECTED_BUS picks the
 * prefab, and level.levelno picks the camera position. In "Challange" mode level.levelno also
 * picks the spawn point, while "Free" mode always spawns at index 1. Awake runs before Start, so
 * the camera reference exists by the time Start moves it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;


public partial class tuktukManage : MonoBehaviour
{
    /// <summary>
    /// The spawned vehicle instance; stays null when no case matches.
    /// </summary>
    GameObject Auto;
    Vector3 InitPos;
    public GameObject Tuktukprefab;

    RCC_Camera rccmainCamera;

    /// <summary>
    /// Public and pre-initialized, so any entries assigned in the Inspector stay in front of the
    /// ones Start appends and shift every index.
    /// </summary>
    public List<GameObject> TukTukPosList = new List<GameObject>();
    /// <summary>
    /// Needs entries at indices 0 to 5 for SELECTED_BUS values 1 to 6.
    /// </summary>
    public List<GameObject> TukTukprefabList = new List<GameObject>();

    void Awake()
    {
        rccmainCamera = FindObjectOfType<RCC_Camera>();
    }


    void Start()
	{
        // Grandchildren are included too, so the list holds every nested Transform; it must reach
        // the highest level number used (up to 20) or indexing throws.
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>())
        {
            TukTukPosList.Add(child.gameObject);
        }

        // A MODE other than "Free" or "Challange" leaves the camera in place and spawns nothing.
        if (PlayerPrefs.GetString("MODE") == "Free")
        {
            camerapos();
            // Must run before Instantiate because it overwrites Tuktukprefab with the selected
            // prefab.
            SelectTukTuk();
            InitPos = TukTukPosList[1].transform.position;
            // Position comes from point 1 but rotation from point 2's localRotation, which is
            // relative to that point's parent rather than world space.
            Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[2].transform.localRotation);

        }
        else if (PlayerPrefs.GetString("MODE") == "Challange")
        {
            camerapos();
            SelectTukTuk();
            TuktukInititionPosition();

        }
    }

     /// <summary>
     /// Moves only the camera's position, not its rotation, to the point whose index equals
     /// level.levelno; for example level 7 uses TukTukPosList[7]. Values outside 1 to 20 leave the
     /// camera where it is.
     /// </summary>
     void camerapos()
    {

        switch (level.levelno)
        {

            case 1:
                rccmainCamera.transform.position = TukTukPosList[1].transform.position;
                break;
            case 2:
                rccmainCamera.transform.position = TukTukPosList[2].transform.position;
                break;
            case 3:
                rccmainCamera.transform.position = TukTukPosList[3].transform.position;
                break;
            case 4:
                rccmainCamera.transform.position = TukTukPosList[4].transform.position;
                break;
            case 5:
                rccmainCamera.transform.position = TukTukPosList[5].transform.position;
                break;
            case 6:
                rccmainCamera.transform.position = TukTukPosList[6].transform.position;
             
                break;
            case 7:
                rccmainCamera.transform.position = TukTukPosList[7].transform.position;
                print("7");
                break;
            case 8:
                rccmainCamera.transform.position = TukTukPosList[8].transform.position;
                break;
            case 9:
                rccmainCamera.transform.position = TukTukPosList[9].transform.position;
                break;
            case 10:
                rccmainCamera.transform.position = TukTukPosList[10].transform.position;
                break;
            case 11:
                rccmainCamera.transform.position = TukTukPosList[11].transform.position;
                break;
            case 12:
                rccmainCamera.transform.position = TukTukPosList[12].transform.position;
                break;
            case 13:
                rccmainCamera.transform.position = TukTukPosList[13].transform.position;
            
                break;
            case 14:
                rccmainCamera.transform.position = TukTukPosList[14].transform.position;
                break;
            case 15:
                rccmainCamera.transform.position = TukTukPosList[15].transform.position;
                break;
            case 16:
                rccmainCamera.transform.position = TukTukPosList[16].transform.position;
                break;
            case 17:
                rccmainCamera.transform.position = TukTukPosList[17].transform.position;
                break;
            case 18:
                rccmainCamera.transform.position = TukTukPosList[18].transform.position;
                break;
            case 19:
                rccmainCamera.transform.position = TukTukPosList[19].transform.position;
                break;
            case 20:
                rccmainCamera.transform.position = TukTukPosList[20].transform.position;
                break;

        }
    }
    
     /// <summary>
     /// SELECTED_BUS values 1 to 6 map to prefab indices 0 to 5; any other value, including 0 when
     /// the key is missing, falls back to index 0.
     /// </summary>
     void SelectTukTuk()
    {
        switch (PlayerPrefs.GetInt("SELECTED_BUS"))
        {

            case 1:
                Tuktukprefab = TukTukprefabList[0];

                break;
            case 2:
                Tuktukprefab = TukTukprefabList[1];

                break;
            case 3:
                Tuktukprefab = TukTukprefabList[2];

                break;
            case 4:
                Tuktukprefab = TukTukprefabList[3];

                break;
            case 5:
                Tuktukprefab = TukTukprefabList[4];

                break;
            case 6:
                Tuktukprefab = TukTukprefabList[5];

                break;
           
            default:
                Tuktukprefab = TukTukprefabList[0];

                break;
        }
    }

     /// <summary>
     /// Spawns at the point whose index equals level.levelno, using its position and localRotation;
     /// for example level 3 spawns at TukTukPosList[3]. Values outside 1 to 20 spawn nothing.
     /// </summary>
     void TuktukInititionPosition()
    {
        switch (level.levelno)
        {
            case 1:
                InitPos = TukTukPosList[1].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[1].transform.localRotation);
                break;
            case 2:
                InitPos = TukTukPosList[2].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[2].transform.localRotation);
                break;
            case 3:
                InitPos = TukTukPosList[3].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[3].transform.localRotation);
                break;
            case 4:
                InitPos = TukTukPosList[4].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[4].transform.localRotation);
                break;
            case 5:
                InitPos = TukTukPosList[5].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[5].transform.localRotation);
                break;
            case 6:
                InitPos = TukTukPosList[6].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[6].transform.localRotation);
                break;
            case 7:
                InitPos = TukTukPosList[7].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[7].transform.localRotation);
                break;
            case 8:
                InitPos = TukTukPosList[8].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[8].transform.localRotation);
                break;
            case 9:
                InitPos = TukTukPosList[9].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[9].transform.localRotation);
                break;
            case 10:
                InitPos = TukTukPosList[10].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[10].transform.localRotation);
                break;
            case 11:
                InitPos = TukTukPosList[11].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[11].transform.localRotation);
                break;
            case 12:
                InitPos = TukTukPosList[12].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[12].transform.localRotation);
                break;
            case 13:
                InitPos = TukTukPosList[13].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[13].transform.localRotation);
              
                break;
            case 14:
                InitPos = TukTukPosList[14].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[14].transform.localRotation);
                break;
            case 15:
                InitPos = TukTukPosList[15].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[15].transform.localRotation);
                break;
            case 16:
                InitPos = TukTukPosList[16].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[16].transform.localRotation);
                break;
            case 17:
                InitPos = TukTukPosList[17].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[17].transform.localRotation);
                break;
            case 18:
                InitPos = TukTukPosList[18].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[18].transform.localRotation);
                break;
            case 19:
                InitPos = TukTukPosList[19].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[19].transform.localRotation);
                break;
            case 20:
                InitPos = TukTukPosList[20].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[20].transform.localRotation);
                break;

        }
    }
    void Update()
	{
	}

}
