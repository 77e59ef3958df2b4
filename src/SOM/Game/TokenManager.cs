/*
 * Creates the token row for a trial and, on feedback, animates token halves onto the timeline: the
 * first half to a span's start, the second to its end once the span has finished. In fixed mode a
 * set number of tokens is laid out centred on an offset. In infinite mode a single base token is
 * placed, and one token per span is created on demand at its position. Animations run as
 * coroutines on this component so Clear can stop them all.
 */
using System.Collections.Generic;
using SOM.MART;
using UnityEngine;
using UnityEngine.UI;
using CoreTutorial;
using SOM.Core;
using System;

namespace SOM.Game
{
    public class TokenManager : MonoBehaviour
    {
        [SerializeField] private GeneralTutorialSceneObjectSource tutorialSceneObjectSource;
        [SerializeField] private Token tokenPrefab;
        [SerializeField] private Transform tokenContainer;
        [SerializeField] private Vector2 tokenPosOffset;
        [SerializeField] private float tokenSpacing;

        [Header("Animation")]
        [SerializeField] private float animationDuration;
        [SerializeField] private AnimationCurve animationCurve;

        private List<Token> tokens = new List<Token>();
        /// <summary>
        /// Set from frtMode by CreateTokens, and decides between fixed and on-demand tokens.
        /// </summary>
        private bool infiniteTokens;
        private Token infiniteTokensBase;

        public void Clear()
        {
            for (int i = 0; i < tokens.Count; i++)
            {
                Destroy(tokens[i].gameObject);
            }
            tokens.Clear();
            if (infiniteTokensBase != null)
            {
                Destroy(infiniteTokensBase.gameObject);
            }
            infiniteTokens = false;
            // Half-token animations are started on this component, so stopping its coroutines
            // halts any half still moving.
            StopAllCoroutines();
        }

        public void CreateTokens(int count, bool frtMode)
        {
            Vector2 firstPos = tokenContainer.position;
            infiniteTokens = frtMode;

            if (!infiniteTokens)
            {
                for (int i = 0; i < count; i++)
                {
                    // Centres the row on tokenPosOffset. For count 3 and spacing 100 the x offsets
                    // are -100, 0 and 100.
                    Vector3 pos = tokenPosOffset + Vector2.right * (i + 0.5f - count / 2f) * tokenSpacing;
                    Token token = InstantiateToken(firstPos, pos);
                    tokens.Add(token);

                    // Tutorial token numbering starts at 1.
                    token.SetupTutorialSceneObjectSource(tutorialSceneObjectSource, i + 1);
                }
            }
            else
            {
                infiniteTokensBase = InstantiateToken(firstPos, tokenPosOffset);
            }
        }

        private void MoveHalfToken(int index, bool firstHalf, Vector2 screenPos)
        {
            StartCoroutine(tokens[index].AnimateHalfToScreenPos(firstHalf, screenPos, animationDuration, animationCurve));
        }

        public void ShowFeedback(ISomMartFeedbackProperties feedbackProperties, Func<float, int, Vector3> getTimelinePos, bool isFrtMode)
        {
            for (int i = 0; i < feedbackProperties.ResultSpans.Count; i++)
            {
                if (!infiniteTokens)
                {
                    // Spans beyond the fixed token count get no token.
                    if (i >= tokens.Count)
                        break;
                }
                else
                {
                    // Tops the list up until index i exists, creating each new token at the base
                    // token's position.
                    for (int j = tokens.Count; j <= i; j++)
                    {
                        Token token = InstantiateToken(infiniteTokensBase.transform.position);
                        tokens.Add(token);
                    }
                }

                MartSpanState martSpanState = feedbackProperties.ResultSpans[i];

                // A missed start outside FRT mode fades the token in fixed mode and leaves it
                // unmoved in infinite mode.
                if (!isFrtMode && martSpanState.missedStart)
                {
                    if (!infiniteTokens)
                    {
                        tokens[i].SetFaded(true);
                    }
                }
                else
                {
                    MoveHalfToken(i, true, getTimelinePos(
                        (float)martSpanState.startTimeInTrial,
                        martSpanState.buttonIndex));

                    // A span that is still active moves only its first half; the second half stays
                    // where it was.
                    if (!martSpanState.currentlyActive)
                    {
                        MoveHalfToken(i, false, getTimelinePos(
                            (float)martSpanState.endTimeInTrial,
                            martSpanState.buttonIndex));
                    }
                }
            }
        }

        private Token InstantiateToken(Vector3 position, Vector3 localPositionOffset = default)
        {
            Token newToken = Instantiate(tokenPrefab, position, Quaternion.identity, tokenContainer);
            // After the token is placed at the world position, the offset is added in the
            // container's local space.
            newToken.transform.localPosition += localPositionOffset;
            newToken.Setup();
            return newToken;
        }
    }
}
