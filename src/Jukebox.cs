using UnityEngine;

public class Jukebox : MonoBehaviour
{
    // Reference to PlayerBuffs.cs
    private PlayerBuffs playerBuffs;
    // Clips of music that will be played
    public AudioClip musicClipNormal;
    public AudioClip musicClipSlow;
    public AudioClip musicClipFast;
    private AudioSource jukebox;

    // Controls whether there will be a music swich
    private float musicTime;
    private bool armorMusicSwitched;
    private bool speedMusicSwitched;
    private bool normalMusicSwitched;

    // Use this for initialization
    private void Start()
    {
        // Get the reference to the script
        playerBuffs = (PlayerBuffs)FindObjectOfType(typeof(PlayerBuffs));
        // Get the reference to the audio source
        jukebox = GetComponent<AudioSource>();
        // Add the clip of music to the audio source
        jukebox.clip = musicClipNormal;

        // Play the music
        jukebox.Play();
    }

    // Update is called once per frame
    private void Update()
    {
        MusicUpdate();
    }

    /// <summary>
    /// Each flag marks the track that is playing, so a switch happens once per change rather than
    /// every frame. The normal flag starts false, so the first call restarts the normal clip at its
    /// current time.
    /// </summary>
    private void MusicUpdate()
    {
        // Check when the music will be switched
        if (playerBuffs.GetArmorActivated() && !armorMusicSwitched)
        {
            // Clearing the other flags lets a later return to those states switch the track again.
            normalMusicSwitched = false;
            speedMusicSwitched = false;
            armorMusicSwitched = true;

            // Get the actual time when the music is playing
            musicTime = jukebox.time;

            //Stop the music
            jukebox.Stop();

            //Switch the music
            jukebox.clip = musicClipSlow;

            // Use the same time for playing the musics in order to avoid them losing synchronism
            jukebox.time = musicTime;

            //Play the music once again
            jukebox.Play();
        }
        if (playerBuffs.GetSpeedActivated() && !speedMusicSwitched)
        {
            normalMusicSwitched = false;
            speedMusicSwitched = true;
            armorMusicSwitched = false;

            // Get the actual time when the music is playing
            musicTime = jukebox.time;

            //Stop the music
            jukebox.Stop();

            //Switch the music
            jukebox.clip = musicClipFast;

            // Use the same time for playing the musics in order to avoid them losing synchronism
            jukebox.time = musicTime;

            //Play the music once again
            jukebox.Play();
        }
        // The normal track plays only when neither buff is active.
        if (!(playerBuffs.GetSpeedActivated()) && !(playerBuffs.GetArmorActivated()) && !normalMusicSwitched)
        {
            normalMusicSwitched = true;
            speedMusicSwitched = false;
            armorMusicSwitched = false;

            // Get the actual time when the music is playing
            musicTime = jukebox.time;

            //Stop the music
            jukebox.Stop();

            //Switch the music
            jukebox.clip = musicClipNormal;

            // Use the same time for playing the musics in order to avoid them losing synchronism
            jukebox.time = musicTime;

            //Play the music once again
            jukebox.Play();
        }
    }
}
