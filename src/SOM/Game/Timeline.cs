/*
 * Draws a horizontal trial timeline between four bound transforms. A progress label and cursor
 * follow CurrentTime against MaxTime, and feedback spans become markers placed by time along x and
 * by button row along y. Setting either time property refreshes the label, the cursor and any
 * still-active span markers, which grow from their start time to the current time. NumButtons, set
 * before markers are built, decides how many rows the height is split into.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using SOM.Core;
using SOM.MART;
using ZENTANOR;

namespace SOM.Game
{
    public class Timeline : MonoBehaviour
    {
        [SerializeField] private Transform leftBound, rightBound, topBound, botBound;

        [Header("ProgressBar")]
        [SerializeField] private TMP_Text progressBarLabel;
        [SerializeField] private Image cursor;

        [Header("Markers")]
        [SerializeField] private TimelineMarker markerPrefab;
        [SerializeField] private Transform markerContainer;

        public float MaxTime
        {
            get => maxTime;
            set
            {
                maxTime = value;
                RefreshProgressBarAndActiveMarkers();
            }
        }
        private float maxTime;

        public float CurrentTime
        {
            get => currentTime;
            set
            {
                currentTime = value;
                RefreshProgressBarAndActiveMarkers();
            }
        }
        private float currentTime;

        public int NumButtons { get; set; }

        private List<TimelineMarker> markers = new List<TimelineMarker>();
        /// <summary>
        /// Holds markers for spans still in progress, keyed by button id, so each refresh can
        /// stretch them to the current time. Add throws if two active spans share a button id.
        /// </summary>
        private Dictionary<string, TimelineMarker> activeSpanMarkers = new Dictionary<string, TimelineMarker>();

        public void Clear()
        {
            // Fields are assigned directly so only one refresh runs. A maxTime of 1 gives the
            // later position and span-length math a nonzero divisor until a real maximum is set.
            currentTime = 0;
            maxTime = 1;
            NumButtons = 1;
            RefreshProgressBarAndActiveMarkers();
            ClearMarkers();
        }

        private void RefreshProgressBarAndActiveMarkers()
        {
            // A maximum of zero or less shows no label and pins the cursor to the left bound.
            if (maxTime <= Mathf.Epsilon)
            {
                progressBarLabel.text = "";
                cursor.transform.position = GetTimelinePos(0);
            }
            else
            {
                // m\\:ss formats minutes and zero-padded seconds with a literal colon, so 75 and
                // 120 seconds show as 1:15 / 2:00.
                progressBarLabel.text = string.Format("{0:m\\:ss} / {1:m\\:ss}", TimeSpan.FromSeconds(currentTime), TimeSpan.FromSeconds(maxTime));
                cursor.transform.position = GetTimelinePos(currentTime);
            }

            foreach (var (_, marker) in activeSpanMarkers)
            {
                marker.SetSpanLength(CalculateSpanMarkerLength(marker.StartTime, currentTime));
            }
        }

        public void RebuildTimelineMarkers(ISomMartFeedbackProperties feedbackProperties, bool isFrtMode)
        {
            ClearMarkers();
            for (int i = 0; i < feedbackProperties.ResultSpans.Count; i++)
            {
                MartSpanState spanState = feedbackProperties.ResultSpans[i];

                // Outside FRT mode, spans whose start was missed get no marker.
                if (!isFrtMode && spanState.missedStart)
                    continue;

                TimelineMarker marker = CreateMarker(spanState.buttonId, (float)spanState.startTimeInTrial, spanState.buttonIndex);
                marker.Text = spanState.buttonId;

                // Active spans show up as a box that grows instead of two separate tokens
                marker.IsSpan = spanState.currentlyActive || Math.Abs(spanState.endTimeInTrial - spanState.startTimeInTrial) > 0.0001;
                // Active boxes are sized on every later refresh, while finished ones are sized
                // once here. Spans within 0.0001 s of zero length stay point markers with the zero
                // width set in TimelineMarker.Awake.
                if (marker.IsSpan)
                {
                    if (spanState.currentlyActive)
                    {
                        activeSpanMarkers.Add(spanState.buttonId, marker);
                    }
                    else
                    {
                        marker.SetSpanLength(CalculateSpanMarkerLength((float)spanState.startTimeInTrial, (float)spanState.endTimeInTrial));
                    }
                }
            }
        }

        private TimelineMarker CreateMarker(string id, float time, int buttonIndex)
        {
            Vector3 pos = GetTimelinePos(time, buttonIndex);
            TimelineMarker marker = Instantiate(markerPrefab, pos, Quaternion.identity, markerContainer);
            marker.StartTime = time;
            marker.ButtonId = id;
            markers.Add(marker);
            return marker;
        }

        private float CalculateSpanMarkerLength(float startTime, float endTime)
        {
            // Multiplies the timeline's width in this object's local units by the fraction of
            // MaxTime covered. For example, an 800-unit width and a span from 2 to 5 s with
            // MaxTime 10 gives 800 × 3 / 10 = 240.
            float timelineRange = transform.InverseTransformVector(leftBound.position - rightBound.position).magnitude;
            return timelineRange * (endTime - startTime) / MaxTime;
        }

        private void ClearMarkers()
        {
            for (int i = 0; i < markers.Count; i++)
            {
                Destroy(markers[i].gameObject);
            }
            markers.Clear();
            // Destroy is deferred to the end of the frame, but the lists are emptied now so later
            // refreshes no longer touch these markers.
            activeSpanMarkers.Clear();
        }

        public Vector3 GetTimelinePos(float time)
        {
            // InverseLerp clamps to 0..1, so times outside 0..MaxTime stick to the bounds. With
            // MaxTime 10, time 2.5 sits a quarter of the way from left to right, and y is the
            // vertical middle.
            float xPos = Mathf.Lerp(leftBound.position.x, rightBound.position.x, Mathf.InverseLerp(0, MaxTime, time));
            float yPos = Mathf.Lerp(botBound.position.y, topBound.position.y, 0.5f);
            return new Vector3(xPos, yPos, 0);
        }
        public Vector3 GetTimelinePos(float time, int buttonIndex)
        {
            float xPos = Mathf.Lerp(leftBound.position.x, rightBound.position.x, Mathf.InverseLerp(0, MaxTime, time));
            // Rows are centred in equal slices upward from the bottom bound. With NumButtons 4,
            // button index 1 sits at 1.5 / 4 = 0.375 of the height.
            float yPos = Mathf.Lerp(botBound.position.y, topBound.position.y, (buttonIndex + 0.5f) / NumButtons);

            return new Vector3(xPos, yPos, 0);
        }
    }
}
