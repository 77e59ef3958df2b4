using System;
using DorbeDex.Popz.Span.New;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Direction = DorbeDex.Popz.Span.New.SpanManager.ComplexMovementDirection;

namespace DorbeDex.Popz.Span.Scene
{
    /// <summary>
    /// The projector a pattern is shown on: its screen shows each stimulus by name (mirrored in
    /// a reverse pattern), or the go sign; a face (happy or sad) after the side task, or its text,
    /// between them; static and masks over it as it changes.
    /// </summary>
    public class SpanProjector : MonoBehaviour
    {
        public enum ScreenImage
        {
            None,
            Happy,
            Sad,
            Text
        }

        public Text screen;
        public GameObject happyImage;
        public GameObject sadImage;
        public GameObject textImage;
        public GameObject staticNoise;
        public GameObject staticMask;
        public GameObject projectionMask;
        [SerializeField] private ComplexStimulus complex;

        public ComplexStimulus Complex => complex;

        public void ShowImageOnScreen(ScreenImage image)
        {
            happyImage.SetActive(image == ScreenImage.Happy);
            sadImage.SetActive(image == ScreenImage.Sad);
            textImage.SetActive(image == ScreenImage.Text);
        }

        public void ToggleStatic(bool on) => staticNoise.SetActive(on);

        public void ToggleStaticMask(bool on) => staticMask.SetActive(on);

        public void ToggleProjectionMask(bool on) => projectionMask.SetActive(on);

        public void ProjectSpanObject(NewSpanObject stimulus, bool reverse) => Project(stimulus.name, reverse ? -1f : 1f);

        public void ProjectGoSign() => Project("GO", 1f);

        public void StopProjecting() => screen.text = "";

        public void TurnOffProjection() => screen.gameObject.SetActive(false);

        private void Project(string text, float mirror)
        {
            screen.text = text;
            screen.transform.localScale = new Vector3(mirror, 1f, 1f);
            screen.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The side task between a pattern's stimuli: a circle that moves one way, slowly or fast,
    /// to be swiped the way it moves when slow and the other way when fast, while its collider is
    /// on. The swipe (or its absence, when the time runs out) resolves it. Tapping mode and the
    /// movement scheme are the manager's to show and draw from; here the answer is a swipe.
    /// </summary>
    public class ComplexStimulus : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {
        public CircleCollider2D CircleCollider;
        public float slowSpeed = 1f;
        public float fastSpeed = 3f;

        private Action<bool> _resolve;
        private Vector2 _dragStart;

        public bool MouseDownOnCurrentStim { get; set; }
        public Direction LastSelectedDirection { get; private set; }
        public SpanManager.ComplexType CurrentType { get; private set; }
        public Direction DirectionOfStimMovement { get; private set; }

        public void Initialize(Action<bool> resolve, bool tappingMode, SpanManager.ComplexMovementScheme movementScheme) => _resolve = resolve;

        public void SetDirectionAndComplexType(Direction direction, SpanManager.ComplexType type)
        {
            DirectionOfStimMovement = direction;
            CurrentType = type;
            gameObject.SetActive(true);
        }

        public void ResetValues()
        {
            LastSelectedDirection = Direction.MAX;
            MouseDownOnCurrentStim = false;
            transform.localPosition = Vector3.zero;
        }

        public void Clear() => gameObject.SetActive(false);

        public void FailedDrag()
        {
            LastSelectedDirection = Direction.MAX;
            _resolve(false);
        }

        private void Update()
        {
            if (CircleCollider.enabled)
            {
                float speed = CurrentType == SpanManager.ComplexType.Slow ? slowSpeed : fastSpeed;
                transform.localPosition += (Vector3)Vector(DirectionOfStimMovement) * speed * Time.deltaTime;
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            MouseDownOnCurrentStim = CircleCollider.enabled;
            _dragStart = eventData.position;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!MouseDownOnCurrentStim)
            {
                return;
            }
            Vector2 swipe = eventData.position - _dragStart;
            LastSelectedDirection = Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y)
                ? (swipe.x > 0 ? Direction.right : Direction.left)
                : (swipe.y > 0 ? Direction.up : Direction.down);
            // up and down, left and right are the pairs 0 and 1, 2 and 3: the other of a pair is
            // the opposite way.
            Direction expected = CurrentType == SpanManager.ComplexType.Slow ? DirectionOfStimMovement : DirectionOfStimMovement ^ (Direction)1;
            _resolve(LastSelectedDirection == expected);
        }

        private static Vector2 Vector(Direction direction) =>
            direction == Direction.up ? Vector2.up : direction == Direction.down ? Vector2.down : direction == Direction.left ? Vector2.left : Vector2.right;
    }
}
