/*
 * Plays the game's music and sound effects through static methods, so any script can trigger a
 * sound without a reference to this component. Start adds one AudioSource per inspector clip to
 * this GameObject and stores it in a static field with its own volume and loop setting; each play
 * method then calls Play on its matching source. The static fields are filled only when Start
 * runs, so calling a play method earlier finds a null field and throws NullReferenceException. If
 * a second Sounds instance runs Start, its sources replace the first one's in the static fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sounds : MonoBehaviour
{
    public AudioClip load;
    /// <summary>
    /// loadAudio is the only public static source and the only looping one; BGMload and BGMloadStop
    /// drive it.
    /// </summary>
    public static AudioSource loadAudio;
    public AudioClip selectA;
    /// <summary>
    /// Each clip gets its own source, so different sounds can overlap, while repeating one sound
    /// restarts it.
    /// </summary>
    static AudioSource selectAAudio;
    public AudioClip selectB;
    static AudioSource selectBAudio;
    public AudioClip selectC;
    static AudioSource selectCAudio;
    public AudioClip selectD;
    static AudioSource selectDAudio;
    public AudioClip selectE;
    static AudioSource selectEAudio;
    public AudioClip error;
    static AudioSource errorAudio;
    public AudioClip equip;
    static AudioSource equipAudio;
    public AudioClip equip2;
    static AudioSource equip2Audio;
    public AudioClip menu;
    static AudioSource menuAudio;
    public AudioClip juel;
    static AudioSource juelAudio;
    public AudioClip juel2;
    static AudioSource juel2Audio;
    public AudioClip lake;
    static AudioSource lakeAudio;
    public AudioClip buzzer;
    static AudioSource buzzerAudio;
    public AudioClip cancelA;
    static AudioSource cancelAAudio;

    public AudioClip cancelB;
    static AudioSource cancelBAudio;
    public AudioClip slash;
    static AudioSource slashAudio;

    public AudioClip charge;
    static AudioSource chargeAudio;

    public AudioClip arrow;
    static AudioSource arrowAudio;

    public AudioClip cure;
    static AudioSource cureAudio;
    public AudioClip death;
    static AudioSource deathAudio;
    public AudioClip death2;
    static AudioSource death2Audio;
    public AudioClip death3;
    static AudioSource death3Audio;
    public AudioClip victory;
    static AudioSource victoryAudio;
    public AudioClip lvup;
    static AudioSource lvupAudio;
    public AudioClip exclam;
    static AudioSource exclamAudio;
    public AudioClip exclamB;
    static AudioSource exclamBAudio;
    public AudioClip exclamC;
    static AudioSource exclamCAudio;
    public AudioClip exclamD;
    static AudioSource exclamDAudio;
    public AudioClip exclamE;
    static AudioSource exclamEAudio;
    public AudioClip warning;
    static AudioSource warningAudio;
    public AudioClip zoom;
    static AudioSource zoomAudio;



    // Start is called before the first frame update
    void Start()
    {
        //loadAudio
        loadAudio = gameObject.AddComponent<AudioSource>();
        // A clip left unassigned in the inspector stays null here, and that source then has
        // nothing to play.
        loadAudio.clip = load;
        // Looping keeps this track running until BGMloadStop is called.
        loadAudio.loop = true;
        loadAudio.volume = 1;

        //シーンチェンジ時に声なしでSEを流すため、全てStart()で読み込む
        selectAAudio = gameObject.AddComponent<AudioSource>();
        // Every effect source below plays once per Play call, with a per-clip volume between 0.2
        // and 1.0.
        selectAAudio.clip = selectA;
        selectAAudio.loop = false;
        selectAAudio.volume = 0.3f;

        selectBAudio = gameObject.AddComponent<AudioSource>();
        selectBAudio.clip = selectB;
        selectBAudio.loop = false;
        selectBAudio.volume = 0.5f;

        selectCAudio = gameObject.AddComponent<AudioSource>();
        selectCAudio.clip = selectC;
        selectCAudio.loop = false;
        selectCAudio.volume = 0.3f;

        selectDAudio = gameObject.AddComponent<AudioSource>();
        selectDAudio.clip = selectD;
        selectDAudio.loop = false;
        selectDAudio.volume = 0.4f;

        selectEAudio = gameObject.AddComponent<AudioSource>();
        selectEAudio.clip = selectE;
        selectEAudio.loop = false;
        selectEAudio.volume = 0.5f;

        errorAudio = gameObject.AddComponent<AudioSource>();
        errorAudio.clip = error;
        errorAudio.loop = false;
        errorAudio.volume = 0.6f;

        equipAudio = gameObject.AddComponent<AudioSource>();
        equipAudio.clip = equip;
        equipAudio.loop = false;
        equipAudio.volume = 0.5f;

        equip2Audio = gameObject.AddComponent<AudioSource>();
        equip2Audio.clip = equip2;
        equip2Audio.loop = false;
        equip2Audio.volume = 0.5f;

        menuAudio = gameObject.AddComponent<AudioSource>();
        menuAudio.clip = menu;
        menuAudio.loop = false;
        menuAudio.volume = 0.5f;

        juelAudio = gameObject.AddComponent<AudioSource>();
        juelAudio.clip = juel;
        juelAudio.loop = false;
        juelAudio.volume = 0.5f;

        juel2Audio = gameObject.AddComponent<AudioSource>();
        juel2Audio.clip = juel2;
        juel2Audio.loop = false;
        juel2Audio.volume = 0.5f;

        lakeAudio = gameObject.AddComponent<AudioSource>();
        lakeAudio.clip = lake;
        lakeAudio.loop = false;
        lakeAudio.volume = 0.4f;

        buzzerAudio = gameObject.AddComponent<AudioSource>();
        buzzerAudio.clip = buzzer;
        buzzerAudio.loop = false;
        buzzerAudio.volume = 0.5f;

        cancelAAudio = gameObject.AddComponent<AudioSource>();
        cancelAAudio.clip = cancelA;
        cancelAAudio.loop = false;
        cancelAAudio.volume = 0.4f;

        cancelBAudio = gameObject.AddComponent<AudioSource>();
        cancelBAudio.clip = cancelB;
        cancelBAudio.loop = false;
        // cancelB is the only effect at full volume, level with the looping loadAudio.
        cancelBAudio.volume = 1.0f;

        slashAudio = gameObject.AddComponent<AudioSource>();
        slashAudio.clip = slash;
        slashAudio.loop = false;
        slashAudio.volume = 0.5f;

        chargeAudio = gameObject.AddComponent<AudioSource>();
        chargeAudio.clip = charge;
        chargeAudio.loop = false;
        chargeAudio.volume = 0.5f;

        arrowAudio = gameObject.AddComponent<AudioSource>();
        arrowAudio.clip = arrow;
        arrowAudio.loop = false;
        arrowAudio.volume = 0.5f;

        cureAudio = gameObject.AddComponent<AudioSource>();
        cureAudio.clip = cure;
        cureAudio.loop = false;
        cureAudio.volume = 0.5f;

        deathAudio = gameObject.AddComponent<AudioSource>();
        deathAudio.clip = death;
        deathAudio.loop = false;
        deathAudio.volume = 0.45f;

        death2Audio = gameObject.AddComponent<AudioSource>();
        death2Audio.clip = death2;
        death2Audio.loop = false;
        death2Audio.volume = 0.8f;

        death3Audio = gameObject.AddComponent<AudioSource>();
        death3Audio.clip = death3;
        death3Audio.loop = false;
        death3Audio.volume = 0.5f;

        victoryAudio = gameObject.AddComponent<AudioSource>();
        victoryAudio.clip = victory;
        victoryAudio.loop = false;
        victoryAudio.volume = 0.5f;

        lvupAudio = gameObject.AddComponent<AudioSource>();
        lvupAudio.clip = lvup;
        lvupAudio.loop = false;
        lvupAudio.volume = 0.7f;

        exclamAudio = gameObject.AddComponent<AudioSource>();
        exclamAudio.clip = exclam;
        exclamAudio.loop = false;
        exclamAudio.volume = 0.5f;

        exclamBAudio = gameObject.AddComponent<AudioSource>();
        exclamBAudio.clip = exclamB;
        exclamBAudio.loop = false;
        // exclamB and zoom are the quietest effects, at 0.2.
        exclamBAudio.volume = 0.2f;

        exclamCAudio = gameObject.AddComponent<AudioSource>();
        exclamCAudio.clip = exclamC;
        exclamCAudio.loop = false;
        exclamCAudio.volume = 0.5f;

        exclamDAudio = gameObject.AddComponent<AudioSource>();
        exclamDAudio.clip = exclamD;
        exclamDAudio.loop = false;
        exclamDAudio.volume = 0.5f;

        exclamEAudio = gameObject.AddComponent<AudioSource>();
        exclamEAudio.clip = exclamE;
        exclamEAudio.loop = false;
        exclamEAudio.volume = 0.5f;

        warningAudio = gameObject.AddComponent<AudioSource>();
        warningAudio.clip = warning;
        warningAudio.loop = false;
        warningAudio.volume = 0.5f;

        zoomAudio = gameObject.AddComponent<AudioSource>();
        zoomAudio.clip = zoom;
        zoomAudio.loop = false;
        zoomAudio.volume = 0.2f;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Starts the looping track from the beginning; calling it while it already plays restarts it.
    /// </summary>
    public static void BGMload()
    {
        loadAudio.Play();
    }

    /// <summary>
    /// Stop resets the playback position, so the next BGMload starts from the top.
    /// </summary>
    public static void BGMloadStop()
    {
        loadAudio.Stop();
    }

    /// <summary>
    /// Plays selectA at volume 0.3; a new call while it sounds cuts it off and restarts it.
    /// </summary>
    public static void SEselectA()
    {
        selectAAudio.Play();

    }

    /// <summary>
    /// selectB plays at 0.5, louder than selectA and selectC.
    /// </summary>
    public static void SEselectB()
    {
        selectBAudio.Play();

    }

    /// <summary>
    /// selectC shares selectA's volume of 0.3.
    /// </summary>
    public static void SEselectC()
    {
        selectCAudio.Play();

    }

    /// <summary>
    /// selectD sits between them at 0.4.
    /// </summary>
    public static void SEselectD()
    {
        selectDAudio.Play();

    }

    public static void SEselectE()
    {
        selectEAudio.Play();

    }

    /// <summary>
    /// error plays at 0.6, louder than any select effect.
    /// </summary>
    public static void SEerror()
    {
        errorAudio.Play();
    }

    public static void SEequip()
    {
        equipAudio.Play();
    }

    /// <summary>
    /// equip2 has its own source, so it can sound together with equip.
    /// </summary>
    public static void SEequip2()
    {
        equip2Audio.Play();
    }

    /// <summary>
    /// cancelA plays at 0.4, well under cancelB's full volume.
    /// </summary>
    public static void SEcancelA()
    {
        cancelAAudio.Play();
    }

    public static void SEcancelB()
    {
        cancelBAudio.Play();
    }

    public static void SEmenu()
    {
        menuAudio.Play();
    }

    public static void SEjuel()
    {
        juelAudio.Play();
    }

    public static void SEjuel2()
    {
        juel2Audio.Play();
    }

    public static void SElake()
    {
        // lake plays at 0.4.
        lakeAudio.Play();
    }

    public static void SEbuzzer()
    {
        buzzerAudio.Play();
    }

    /// <summary>
    /// slash, charge and arrow each play once at 0.5 on separate sources, so alternating between
    /// them does not cut the others off.
    /// </summary>
    public static void SEslash()
    {
        slashAudio.Play();
    }

    public static void SEcharge()
    {
        chargeAudio.Play();
    }

    public static void SEarrow()
    {
        arrowAudio.Play();
    }

    public static void SEcure()
    {
        cureAudio.Play();
    }

    /// <summary>
    /// The three death effects have separate sources at 0.45, 0.8 and 0.5, so they can layer if
    /// called together.
    /// </summary>
    public static void SEdeath()
    {
        deathAudio.Play();
    }

    public static void SEdeath2()
    {
        death2Audio.Play();
    }

    public static void SEdeath3()
    {
        death3Audio.Play();
    }

    public static void SEvictory()
    {
        // Playing victory leaves loadAudio untouched, so the looping track keeps running under it.
        victoryAudio.Play();
    }

    public static void SElvup()
    {
        // lvup plays at 0.7, among the loudest effects.
        lvupAudio.Play();
    }

    public static void SEexclam()
    {
        exclamAudio.Play();
    }

    public static void SEexclamB()
    {
        // exclamB is set to 0.2, quieter than the other exclam effects at 0.5.
        exclamBAudio.Play();
    }

    public static void SEexclamC()
    {
        exclamCAudio.Play();
    }

    public static void SEexclamD()
    {
        exclamDAudio.Play();
    }

    public static void SEexclamE()
    {
        exclamEAudio.Play();
    }

    public static void SEwarning()
    {
        // warning plays at 0.5, the same as buzzer.
        warningAudio.Play();
    }

    public static void SEzoom()
    {
        // zoom plays at 0.2, tied with exclamB.
        zoomAudio.Play();
    }

}
