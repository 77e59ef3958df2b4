/*
 * Creates one card per value under this stack and names them Card 0, Card 1 and so on. Each card
 * is initialized small, with true as its second flag, bound to the given line and submit mode. The
 * base CardStack then loads the remaining cards and builds the visible stack.
 */
using System.Collections.Generic;
using UnityEngine;

public class NumberLineCardStack : CardStack
{
    [SerializeField] NumberLineCard CardPrefab;
    public void LoadStack(List<string> values, NumberLine numberLineReference, bool submitModeActive, Sprite customCardImage = null)
    {
        int cardIndex = 0;
        foreach (string value in values)
        {
            NumberLineCard card = Instantiate(CardPrefab, this.transform);
            card.gameObject.name = string.Format("Card {0}", cardIndex++);
            card.Initialize(value, true, numberLineReference, Card.CardSize.Small, submitModeActive, customCardImage);
            this.allCards.Add(card);

        }
        this.LoadRemainingCards();
        this.CreateVisibleStack();
    }
}
