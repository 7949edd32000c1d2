/*
 * Contract for card plug-ins: TemplateLoader instantiates each non-abstract implementer found in
 * plug-in DLLs, and CardType separates member cards from gift cards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cards
{
    public enum CardType
    {
        MemberCard,
        GiftCard
    }

    public interface ICard
    {
        string CardDisplayName { get; }
        Image PreviewImage { get; }
        Type CardObjectType { get; }
        CardType CardType { get; }
    }
}
