/*
 * Starts an endless tween on Start that moves local Y to a random whole-number height in [160,
 * 300), taking 3.5 to 5 seconds after a 0.6 to 1.2 second delay. PlayAnim instead chains single
 * runs, drawing fresh random values for each one.
 */
using UnityEngine;
using DG.Tweening;
using Ixberex;
using System;

public class AnimMoveUp : MonoBehaviour
{

    void Start()
    {
        var rangeValue = UnityEngine.Random.Range(160, 300);
        var duration = UnityEngine.Random.Range(3.5f, 5f);
        var delay = UnityEngine.Random.Range(0.6f, 1.2f);
        transform.DOLocalMoveY(rangeValue, duration).SetDelay(delay).SetLoops(-1);
    }

    private void PlayAnim()
    {
        var rangeValue = UnityEngine.Random.Range(160, 300);
        var duration = UnityEngine.Random.Range(3.5f, 5f);
        var delay = UnityEngine.Random.Range(0.6f, 1.2f);
        transform.DOLocalMoveY(rangeValue, duration).SetDelay(delay).SetLoops(1).OnComplete(() =>
        {
            PlayAnim();
        });
    }
}
