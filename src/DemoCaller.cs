using UnityEngine;

namespace GracesGames.SimpleFileBrowser.Scripts
{
    /// <summary>
    /// The file browser's caller: keeps the player's chosen song file in the "path" pref.
    /// </summary>
    public class DemoCaller : MonoBehaviour
    {
        public void ResetBrowseBtn()
        {
            PlayerPrefs.SetString("path", string.Empty);
            // A song chosen less than 2 seconds ago is no longer played.
            FindObjectOfType<MusicPlaySR>().CancelInvoke("PlayMenu");
        }

        /// <summary>
        /// Called back by the file browser with the chosen file's full path. The scene's MusicPlaySR
        /// loads it and plays it 2 seconds later, and the music play button becomes usable.
        /// </summary>
        public void OnFileSelected(string path)
        {
            PlayerPrefs.SetString("path", path);
            MusicPlaySR musicSR = FindObjectOfType<MusicPlaySR>();
            musicSR.ChooseMusictoPlay();
            musicSR.isfilecloseed = true;
            CloseBtn.close.m_YourFirstButton.interactable = true;
        }
    }
}
