using UnityEngine;

public class PitchAudioToTimeManager : MonoBehaviour
{
    private AudioSource[] allAudioSources;

    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        PitchAllAudio();

    }

    void PitchAllAudio()
    {
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach(AudioSource audioS in allAudioSources) {
            // Pitch follows timeScale, so at 0.5 all sound plays at half speed. Sources are
            // re-found every frame so new ones are included.
            audioS.pitch = Time.timeScale;// the unit for time is usually in seconds;
        }

    }
}
