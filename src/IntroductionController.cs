/*
 * Sets up the level intro from the current level name: each of levels 1 to 60 picks one of twelve
 * setups, which set the objective text on this object's UILabel, put a texture on one of two skins
 * and then hand off to a shared method. The shared methods start a looping clip on audioObj and
 * destroy whichever entry of animals is not used. The headshot setups also set headshot on the
 * chosen body's Hit_Body. The setups index audio up to 2, animalTex and otherTex up to 2, and
 * animals up to 1, so each of those arrays needs at least that many entries.
 */
using UnityEngine;

public class IntroductionController : MonoBehaviour
{
    public GameObject audioObj;
    public AudioClip[] audio;

    public GameObject[] animals;
    public GameObject animalBody;
    public GameObject otherBody;
    public GameObject animalSkin;
    public GameObject otherSkin;
    public Texture[] animalTex;
    public Texture[] otherTex;

    void Start()
    {
        // The twelve groups repeat every 12 levels: (n-1) mod 12 divided by 4 gives the texture
        // index, and (n-1) mod 4 gives the kind (normal, headshot, other, other headshot). For
        // example, Level 26 gives 25 mod 12 = 1, so texture index 0 and kind 1, which is
        // Animal1Headshot. A name that matches no case, such as a level above 60, runs no setup
        // and leaves both animals, the label and the audio as they were.
        switch (MadLevelManager.MadLevel.currentLevelName)
        {
            //normal level animal 1 commmonCode
            case "Level 1":
            case "Level 13":
            case "Level 25":
            case "Level 37":
            case "Level 49":
                Animal1();
                break;

            //normal level animal 2 commmonCode
            case "Level 5":
            case "Level 17":
            case "Level 29":
            case "Level 41":
            case "Level 53":
                Animal2();
                break;

            //normal level animal 3 commmonCode
            case "Level 9":
            case "Level 21":
            case "Level 33":
            case "Level 45":
            case "Level 57":
                Animal3();
                break;

            //Animal 1 headshot CommmonCode
            case "Level 2":
            case "Level 14":
            case "Level 26":
            case "Level 38":
            case "Level 50":
                Animal1Headshot();
                break;

            //Animal 2 headshot CommmonCode
            case "Level 6":
            case "Level 18":
            case "Level 30":
            case "Level 42":
            case "Level 54":
                Animal2Headshot();
                break;

            //Animal 3 headshot CommmonCode
            case "Level 10":
            case "Level 22":
            case "Level 34":
            case "Level 46":
            case "Level 58":
                Animal3Headshot();
                break;

            //Animal 1 common normal CommonCode
            case "Level 3":
            case "Level 15":
            case "Level 27":
            case "Level 39":
            case "Level 51":
                otherAnimal1();
                break;

            //Animal 2 common normal CommonCode
            case "Level 7":
            case "Level 19":
            case "Level 31":
            case "Level 43":
            case "Level 55":
                otherAnimal2();
                break;

            //Animal 3 common normal CommonCode
            case "Level 11":
            case "Level 23":
            case "Level 35":
            case "Level 47":
            case "Level 59":
                otherAnimal3();
                break;

            //Animal 1 common headshot CommonCode
            case "Level 4":
            case "Level 16":
            case "Level 28":
            case "Level 40":
            case "Level 52":

                otherAnimal1Headshot();
                break;

            //Animal 2 common headshot CommonCode
            case "Level 8":
            case "Level 20":
            case "Level 32":
            case "Level 44":
            case "Level 56":
                otherAnimal2Headshot();
                break;

            //Animal 3 common headshot CommonCode
            case "Level 12":
            case "Level 24":
            case "Level 36":
            case "Level 48":
            case "Level 60":

                otherAnimal3Headshot();
                break;
        }
    }

    /// <summary>
    /// 
    /// /////////////////
    /// //// NORMAL LEVELS ANIMAL 1
    /// 
    /// 
    /// </summary>
    /// 

    public void Animal1()
    {
        // The three normal setups differ only in the animalTex index; the label text is the same
        // for each.
        GetComponent<UILabel>().text = "To Kill:\n1 Head shot to kill /\n 2 Body shots";
        animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[0];
        // The text and texture are set here, and commonAnimal adds the audio and removes the other
        // animal.
        commonAnimal();
    }

    public void Animal2()
    {
        GetComponent<UILabel>().text = "To Kill:\n1 Head shot to kill /\n 2 Body shots";
        animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[1];
        commonAnimal();
    }

    public void Animal3()
    {
        GetComponent<UILabel>().text = "To Kill:\n1 Head shot to kill /\n 2 Body shots";
        animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[2];
        commonAnimal();
    }

    /// <summary>
    /// The three headshot setups differ from the normal ones in their text and in calling
    /// commonAnimalHeadshot, which also marks the body as headshot-only.
    /// </summary>
    public void Animal1Headshot()
    {
        GetComponent<UILabel>().text = "Kill only with a headshot\n1 Head shot";
        animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[0];
        commonAnimalHeadshot();
    }

    public void Animal2Headshot()
    {
        GetComponent<UILabel>().text = "Kill only with a headshot\n1 Head shot";
        animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[1];
        commonAnimalHeadshot();
    }

    public void Animal3Headshot()
    {
        GetComponent<UILabel>().text = "Kill only with a headshot\n1 Head shot";
        animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[2];
        commonAnimalHeadshot();
    }

    /// <summary>
    /// Shared by Animal1 to Animal3: plays audio[0] and keeps animals[0] by destroying animals[1].
    /// </summary>
    public void commonAnimal()
    {
        // The same AudioSource is fetched for each of these lines, so clip, Play and loop all act
        // on one component.
        audioObj.GetComponent<AudioSource>().clip = audio[0];
        audioObj.GetComponent<AudioSource>().Play();
        audioObj.GetComponent<AudioSource>().loop = true;
        // Destroy takes effect at the end of the frame, so animals[1] still exists for the rest of
        // this Start.
        Destroy(animals[1]);
    }

    /// <summary>
    /// Same as commonAnimal but plays audio[1] and flags animalBody.
    /// </summary>
    public void commonAnimalHeadshot()
    {
        audioObj.GetComponent<AudioSource>().clip = audio[1];
        audioObj.GetComponent<AudioSource>().Play();
        audioObj.GetComponent<AudioSource>().loop = true;
        Destroy(animals[1]);
        // animalBody is set whether or not it sits under animals[0]; the Hit_Body it reaches must
        // survive the Destroy above.
        animalBody.GetComponent<Hit_Body>().headshot = true;
    }

    /// <summary>
    /// 
    /// /////////////////
    /// //// COMMON LEVELS ANIMAL 1
    /// 
    /// </summary>
    /// 
    public void otherAnimal1()
    {
        // The other setups use otherSkin and otherTex with the same index rule, and all six show a
        // fixed two-line message.
        GetComponent<UILabel>().text = "A Rhino had entered into the area\nTo Kill: 2 Head shots / 4 Body shots";
        otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[0];
        // commonOtherAnimal removes animals[0] instead, the reverse of the normal setups.
        commonOtherAnimal();
    }

    public void otherAnimal2()
    {
        GetComponent<UILabel>().text = "A Rhino had entered into the area\nTo Kill: 2 Head shots / 4 Body shots";
        otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[1];
        commonOtherAnimal();
    }

    public void otherAnimal3()
    {
        GetComponent<UILabel>().text = "A Rhino had entered into the area\nTo Kill: 2 Head shots / 4 Body shots";
        otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[2];
        commonOtherAnimal();
    }

    public void otherAnimal1Headshot()
    {
        GetComponent<UILabel>().text = "A Rhino had entered into the area\nTo Kill: only with a headshot (2 Head shot)";
        otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[0];
        commonOtherAnimalHeadshot();
    }

    public void otherAnimal2Headshot()
    {
        GetComponent<UILabel>().text = "A Rhino had entered into the area\n" +
            "To Kill: only with a headshot (2 Head shot)";
        otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[1];
        commonOtherAnimalHeadshot();
    }

    public void otherAnimal3Headshot()
    {
        GetComponent<UILabel>().text = "A Rhino had entered into the area\n" +
            "To Kill: only with a headshot (2 Head shot)";
        otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[2];
        commonOtherAnimalHeadshot();
    }

    /// <summary>
    /// Shared by otherAnimal1 to otherAnimal3: plays audio[2] and keeps animals[1].
    /// </summary>
    public void commonOtherAnimal()
    {
        audioObj.GetComponent<AudioSource>().clip = audio[2];
        audioObj.GetComponent<AudioSource>().Play();
        audioObj.GetComponent<AudioSource>().loop = true;
        // This removes the animal the normal setups keep, so exactly one of the first two animals
        // is left.
        Destroy(animals[0]);
    }

    /// <summary>
    /// Same as commonOtherAnimal and plays the same audio[2], adding only the headshot flag on
    /// otherBody.
    /// </summary>
    public void commonOtherAnimalHeadshot()
    {
        audioObj.GetComponent<AudioSource>().clip = audio[2];
        audioObj.GetComponent<AudioSource>().Play();
        audioObj.GetComponent<AudioSource>().loop = true;
        Destroy(animals[0]);
        // otherBody is reached after animals[0] is destroyed, so it must not be destroyed with
        // that entry.
        otherBody.GetComponent<Hit_Body>().headshot = true;
    }
}
