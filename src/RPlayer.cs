/*
 * Plays one music track plus up to four extra clips in parallel, each on its own AudioSource that
 * Start adds to this object. The music settings come from the inspector fields, and the track
 * starts at once when MusicPlayDefault is set. A parallel source is created only for a clip
 * assigned before Start, so that slot's Play and Stop methods need the clip set by then. Instance
 * holds the last instance to start.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour {
    #region PARALLEL AUDIO CLIPS
    [Header("Parallel Clip1")]
    public AudioClip ParallelClip1;
    public bool clip1loop;

    [Header("Parallel Clip2")]
    public AudioClip ParallelClip2;
    public bool clip2loop;

    [Header("Parallel Clip3")]
    public AudioClip ParallelClip3;
    public bool clip3loop;

    [Header("Parallel Clip4")]
    public AudioClip ParallelClip4;
    public bool clip4loop;

    private AudioSource clip1source;
    private AudioSource clip2source;
    private AudioSource clip3source;
    private AudioSource clip4source;

    #endregion
    private AudioSource musicsource;
    public static RPlayer Instance;


    #region MUSIC CLIP

    public AudioClip music;

    [Header("Music Clip")]

    public bool MusicPlayDefault = true;
    public bool MusicLoop = true;

    [Range(0, 1)]
    public float musicvolume = 1;

    #endregion

    // Use this for initialization

    void Start() {
        Instance = this;
        // Volume, clip and loop are copied once here, so later edits to musicvolume or MusicLoop
        // do not reach the source.
        musicsource = gameObject.AddComponent<AudioSource>();
        musicsource.volume = musicvolume;
        musicsource.clip = music;
        musicsource.loop = MusicLoop;

        if (MusicPlayDefault) {
            musicsource.Play();
        }

        #region INITIALIZE PARALLEL AUDIO CLIPS

        if (ParallelClip1 != null) {
            clip1source = gameObject.AddComponent<AudioSource>();
            clip1source.loop = clip1loop;
        }

        if (ParallelClip2 != null) {
            clip2source = gameObject.AddComponent<AudioSource>();
            clip2source.loop = clip2loop;
        }

        if (ParallelClip3 != null) {
            clip3source = gameObject.AddComponent<AudioSource>();
            clip3source.loop = clip3loop;
        }

        if (ParallelClip4 != null) {
            clip4source = gameObject.AddComponent<AudioSource>();
            clip4source.loop = clip4loop;
        }
        #endregion
    }

    public void PlayMusic() {
        musicsource.Play();
    }

    /// <summary>
    /// Stop rewinds the track, so PlayMusic starts it again from the beginning.
    /// </summary>
    public void StopMusic() {
        musicsource.Stop();
    }
    #region PARALLEL CLIP SETTING FUNCTIONS

    /// <summary>
    /// The clip is assigned on every call, so a ParallelClip1 swapped at runtime plays on the next
    /// call.
    /// </summary>
    public void PlayClip1() {
        clip1source.clip = ParallelClip1;
        clip1source.Play();
    }

    public void StopClip1() {
        clip1source.Stop();
    }

    public void PlayClip2() {
        clip2source.clip = ParallelClip2;
        clip2source.Play();
    }

    public void StopClip2() {
        clip2source.Stop();
    }

    public void PlayClip3() {
        clip3source.clip = ParallelClip3;
        clip3source.Play();
    }

    public void StopClip3() {
        clip3source.Stop();
    }

    public void PlayClip4() {
        clip4source.clip = ParallelClip4;
        clip4source.Play();
    }

    public void StopClip4() {
        clip4source.Stop();
    }
    #endregion
}
