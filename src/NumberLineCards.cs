/*
 * The number line's cards. A card shows its value (hidden while it is obfuscated, until it is
 * revealed on top of its stack) at its size, on its own image if it has one. The interactable
 * card is dragged by the pointer; dropped over the line (between its borders, not above its top)
 * it is submitted to the line, which marks the spot, and elsewhere it goes back to where it was.
 * A stack keeps its cards in order and shows only the top one.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Card : MonoBehaviour
{
    public enum CardSize
    {
        Small,
        Large
    }

    public TMP_Text label;
    public Image image;

    public string Value { get; private set; }

    protected void CardInitialize(string value, bool obfuscate, CardSize cardSize, Sprite customCardImage)
    {
        Value = value;
        label.text = obfuscate ? "" : value;
        transform.localScale = Vector3.one * (cardSize == CardSize.Small ? 0.5f : 1f);
        if (customCardImage != null)
        {
            image.sprite = customCardImage;
        }
    }

    public void Reveal()
    {
        label.text = Value;
    }
}

public class NumberLineInteractableCard : Card, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private NumberLine _numberLine;
    private Vector3 _home;

    /// <summary>
    /// submitModeActive is taken for the engines that confirm a drop; the engine here passes
    /// false, and a drop always submits.
    /// </summary>
    protected void NumberLineCardIntitialize(string value, bool obfuscate, NumberLine numberLineReference, CardSize cardSize, bool submitModeActive, Sprite customCardImage)
    {
        CardInitialize(value, obfuscate, cardSize, customCardImage);
        _numberLine = numberLineReference;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        _home = transform.position;
        transform.position = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
        if (_numberLine.HasBeenDroppedOn || eventData.position.x < _numberLine.GetRectTransformLeftBorder() ||
            eventData.position.x > _numberLine.GetRectTransformRightBorder() || eventData.position.y > _numberLine.GetRectTransformTopBorder())
        {
            transform.position = _home;
            return;
        }
        _numberLine.SubmitDrop(transform);
        _numberLine.HasBeenDroppedOn = true;
    }
}

public class CardStack : MonoBehaviour
{
    protected List<Card> allCards = new List<Card>();
    private readonly Queue<Card> _remainingCards = new Queue<Card>();

    protected void LoadRemainingCards()
    {
        _remainingCards.Clear();
        allCards.ForEach(_remainingCards.Enqueue);
    }

    /// <summary>
    /// Shows the top card, revealed, and hides the others.
    /// </summary>
    protected void CreateVisibleStack()
    {
        allCards.ForEach(card => card.gameObject.SetActive(_remainingCards.Count > 0 && card == _remainingCards.Peek()));
        if (_remainingCards.Count > 0)
        {
            _remainingCards.Peek().Reveal();
        }
    }

    public void RemoveTopCard()
    {
        Card top = _remainingCards.Dequeue();
        allCards.Remove(top);
        Destroy(top.gameObject);
        CreateVisibleStack();
    }
}
