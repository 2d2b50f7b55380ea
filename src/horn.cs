using UnityEngine;

public class horn : MonoBehaviour
{
    AudioSource audio;
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
        // Starts silent, so the horn sounds only when HornBlow is called.
        audio.Pause();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void HornBlow()
    {
        // Play restarts the clip from the start on each press.
        audio.Play();
    }
}
