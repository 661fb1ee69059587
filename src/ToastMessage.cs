/*
 * Shows a toast when the SHOW_TOAST event fires: it slides from an off-screen anchor to an
 * on-screen one, stays three seconds, fades out and snaps back off-screen. hideTween is non-null
 * during that wait. A message that arrives then ends the wait early and is retried after half a
 * second, so it shows after the fade.
 */
using DG.Tweening;
using TigerForge;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ToastMessage : MonoBehaviour
{
    [SerializeField]
    private Canvas canvas;
    [Header("Позиция за экраном и на экране")]
    [SerializeField]
    private Transform[] positions;
    private TextMeshProUGUI toastText;
    private CanvasGroup canvasGroup;
    /// <summary>
    /// The pending three-second delay before the fade, which is null while no toast is waiting to
    /// hide.
    /// </summary>
    private Tween hideTween;

    private void Start()
    {
        this.toastText = base.GetComponentInChildren<TextMeshProUGUI>();
        this.canvasGroup = base.GetComponent<CanvasGroup>();
        this.MoveOff();
        EventManager.StartListening(EventManager.SHOW_TOAST, new UnityAction(this.Show), "");
    }

    private void OnDestroy()
    {
        EventManager.StopListening(EventManager.SHOW_TOAST, new UnityAction(this.Show));
        base.gameObject.SetActive(false);
        // Kills every tween targeted at this GameObject, which is why each tween here is given it
        // through SetTarget.
        DOTween.Kill(base.gameObject, false);
    }

    private void MoveOff()
    {
        base.transform.position = this.positions[0].position;
    }

    private void Show()
    {
        if (this.canvas.worldCamera == null)
        {
            this.canvas.worldCamera = Camera.main;
        }
        // The message arrives as the event manager's stored string for SHOW_TOAST, not as an
        // argument.
        this.Show(EventManager.GetString(EventManager.SHOW_TOAST));
    }

    private void Show(string message)
    {
        if (this.hideTween != null)
        {
            // Completing with callbacks runs the delayed callback now, which clears hideTween and
            // starts the fade. The 0.5 s retry lets the 0.4 s fade finish first.
            this.hideTween.Complete(true);
            DOVirtual.DelayedCall(0.5f, delegate
            {
                Show(message);
            }, true).SetTarget(base.gameObject);
            return;
        }
        // An empty message is dropped without showing anything.
        if (message.Length == 0)
        {
            return;
        }
        this.toastText.text = message;
        // A near-instant fade to full opacity, because the previous toast ended at alpha 0.
        this.canvasGroup.DOFade(1f, 0.01f).SetTarget(base.gameObject);
        this.transform.DOMove(this.positions[1].position, 0.5f, false).SetTarget(base.gameObject).onComplete = new TweenCallback(this.Hide);
    }

    private void Hide()
    {
        this.hideTween = DOVirtual.DelayedCall(3f, delegate
        {
            this.hideTween = null;
            this.canvasGroup.DOFade(0f, 0.4f).SetTarget(base.gameObject).OnComplete(new TweenCallback(this.MoveOff));
        }, true).SetTarget(base.gameObject);
    }
}
