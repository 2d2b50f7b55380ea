/*
 * Hides its own GameObject about seven seconds after it becomes active. The flag lets only one
 * delayed hide be scheduled each time the object is shown.
 */
using UnityEngine;

public class HideLoading : MonoBehaviour
{

    bool isLoadingON;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void HideLoadingMenu()
    {
        gameObject.SetActive(false);
        isLoadingON = false;
    }

    void FixedUpdate()
    {
        if (!isLoadingON)
        {
            isLoadingON = true;

            Invoke("HideLoadingMenu", 7f);

        }
        

        
    }

    }
