/*
 * Runs a spoken quiz. The player standing in the trigger enables the mic button, and PlayAudio
 * plays the question clip that StartLoad picked. Once the clip ends, Generate reads that
 * question's answer lines, shuffles them and hands one to each answer place, flagging the ones
 * that contain the correct answer. CheckAnswer locks all answer places and tests a chosen answer.
 * Reset resets the boulders and hides the answer places, then loads a new question. StartLoad must
 * run before PlayAudio so the mic's AudioSource has a clip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TLTNScript : MonoBehaviour
{
    public List<AudioClip> questionAudios;
    public List<TextAsset> questionAnswers;
    public List<string> answers;

    /// <summary>
    /// Index shared by questionAudios, questionAnswers and the lines of listOfCorrectAnswers, so
    /// those three must line up in order.
    /// </summary>
    public int questionID;

    public TextAsset listOfCorrectAnswers;
    public string currentQuestionAnswer = string.Empty;

    public List<GameObject> answerPlaces;
    public Transform centerTarget;

    public List<TLTNBoulder> sideBoulders;

    public GameObject micObject;
    /// <summary>
    /// Set while a question is in progress; it keeps the mic button from turning back on when the
    /// player re-enters, until Reset clears it.
    /// </summary>
    public bool activated;

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// In-place Fisher–Yates shuffle: position i swaps with a random position from i to the end
    /// (the int Random.Range excludes its upper bound), so an element may stay put.
    /// </summary>
    void Shuffle(List<string> _answers)
    {
        // Loops through array
        for (int i = 0; i < _answers.Count; i++)
        {
            // Grabs current array index
            string temp = _answers[i];
            // Grabs a random index            
            int randomIndex = Random.Range(i, _answers.Count);
            // Swaps 
            _answers[i] = _answers[randomIndex];
            _answers[randomIndex] = temp;
        }
    }
    public bool CheckAnswer(string answer)
    {
        // Every answer place loses its collider on each check, whatever the result.
        foreach (var k in answerPlaces)
        {
            k.GetComponent<Collider2D>().enabled = false;
        }

        // Substring test, so an answer line "a red apple" matches the correct answer "apple".
        if (answer.Contains(currentQuestionAnswer))
        {
            return true;
        }
        return false;
    }

    public void Reset()
    {
        micObject.GetComponent<Button>().interactable = false;
        foreach (var k in sideBoulders)
        {
            k.Reset();
        }
        foreach (var k in answerPlaces)
        {
            k.GetComponent<BoxCollider2D>().enabled = false;

            k.GetComponent<TLTNAnswer>().ResetBoulder();
            k.GetComponent<TLTNAnswer>().correctInCorrect.transform.localScale = Vector3.zero;
            k.GetComponent<TLTNAnswer>().answerText.transform.localScale = Vector3.zero;
        }

        // StartLoad picks the next question before activated is cleared, so the mic is ready once
        // the player can press it again.
        StartLoad();
        activated = false;
    }

    public void StartLoad()
    {
        // The int Random.Range excludes the upper bound; with 3 clips it yields 0, 1 or 2.
        questionID = Random.Range(0, questionAudios.Count);

        micObject.GetComponent<AudioSource>().clip = questionAudios[questionID];
    }

    public void PlayAudio()
    {
        activated = true;
        micObject.GetComponent<AudioSource>().Stop();
        micObject.GetComponent<AudioSource>().Play();
        micObject.GetComponent<Button>().interactable = false;
        // Generate is delayed by the clip length, so the answers appear only after the question
        // has finished playing.
        Invoke("Generate", micObject.GetComponent<AudioSource>().clip.length + 0);
    }
    public void Generate()
    {
        // Get answers
        answers = new List<string>(questionAnswers[questionID].text.Split('\n'));
        // Drops the last split piece, which is empty when the text ends in a newline: "a\nb\nc\n"
        // splits into four pieces, and a, b and c are kept.
        answers.RemoveAt(answers.Count - 1);

        Shuffle(answers);

        // Get answer
        List<string> correctWordList = new List<string>(listOfCorrectAnswers.text.Split('\n'));
        correctWordList.RemoveAt(correctWordList.Count - 1);
        // The correct answer for question n is line n of listOfCorrectAnswers, after the same
        // trailing-piece removal.
        currentQuestionAnswer = correctWordList[questionID];

        // answers needs at least as many lines as there are answer places, or answers[i] throws.
        for (int i = 0; i < answerPlaces.Count; i++)
        {
            answerPlaces[i].GetComponent<TLTNAnswer>().Init(answers[i], answers[i].Contains(currentQuestionAnswer));
        }
    }
    public void LaunchBoulder()
    {
        foreach (var k in sideBoulders)
        {
            k.Launch();
        }
    }

    private void OnTriggerEnter2D(Collider2D Col)
    {
        if (Col.CompareTag("Player"))
        {
            // Only the if line is guarded, so the button turns on only when no question is in
            // progress.
            if(!activated)
            micObject.GetComponent<Button>().interactable = true;
        }
    }


    private void OnTriggerExit2D(Collider2D Col)
    {
        if (Col.CompareTag("Player"))
        {
            // Leaving always turns the button off, even mid-question.
            micObject.GetComponent<Button>().interactable = false;
        }
    }
}
