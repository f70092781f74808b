/*
 * Plays the stage 7 quiz. After the audio, the three pads must hold the question's answers from
 * the Data files, each labelled by whether it matches correct.txt. A wrong touch that is held and
 * then released keeps every pad live. Touching pad a then disables them all. Generate is rerun to
 * see the right answer move between pads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuizTests
{
    [Fact]
    public void TheQuizPutsShuffledAnswersAndTakesOnePick()
    {
        Play.Launch();
        Play.StartRun();
        TLTNScript quiz = Play.Get<TLTNScript>("Quiz7");
        Play.Do("touch Player Quiz7", "press PlayAudio", "wait 2.5");
        string data = Path.Combine(AppContext.BaseDirectory, "Data");
        // Line questionID of correct.txt is the right answer, and answers<id>.txt holds the
        // choices.
        string right = File.ReadAllLines(Path.Combine(data, "correct.txt"))[quiz.questionID];
        List<TLTNAnswer> pads = "abc".Select(p => Play.Get<TLTNAnswer>("Answer7" + p)).ToList();
        // Both sides are sorted, so the order in which the pads received their answers does not
        // matter.
        Assert.Equal(File.ReadAllLines(Path.Combine(data, "answers" + quiz.questionID + ".txt")).OrderBy(a => a), pads.Select(p => p.answerText.text).OrderBy(a => a));
        Assert.All(pads, p => Assert.Equal(p.answer == right ? "Benar" : "Salah", p.correctInCorrect.text));
        Play.Do("touch Player Answer7b", "wait 2.5", "untouch Player Answer7b", "wait 2");
        Assert.All(pads, p => Assert.True(p.GetComponent<Collider2D>().enabled));
        Play.Do("touch Player Answer7a", "wait 3.2");
        Assert.All(pads, p => Assert.False(p.GetComponent<Collider2D>().enabled));
        Assert.Equal(Vector3.one, pads[0].correctInCorrect.transform.localScale);
        Assert.Equal(Vector3.zero, pads[1].correctInCorrect.transform.localScale);
        // CheckAnswer gets the right answer wrapped in extra text and must still return true.
        Assert.True(quiz.CheckAnswer("Kota " + right + "!"));
        HashSet<int> rightPads = new HashSet<int>();
        for (int i = 0; i < 20; i++)
        {
            quiz.Generate();
            rightPads.Add(pads.FindIndex(p => p.isCorrect));
        }
        // More than one distinct index over 20 generations shows that the right answer lands on
        // varying pads.
        Assert.True(rightPads.Count > 1);
    }
}
