/*
 * A member card template whose preview image is drawn on every read.
 */
using System;
using System.Drawing;
using Cards;

namespace CardPlugin
{
    /// <summary>
    /// A member card template; TemplateLoader creates it when CardPlugin.dll sits in ./plugins.
    /// </summary>
    public class PlainMemberCard : ICard
    {
        public string CardDisplayName => "Plain member card";

        public Image PreviewImage
        {
            get
            {
                // Each get returns a new 86 by 54 bitmap, steel blue with MEMBER in white; only
                // the Graphics is disposed here.
                var image = new Bitmap(86, 54);
                using (var graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.SteelBlue);
                    graphics.DrawString("MEMBER", SystemFonts.DefaultFont, Brushes.White, 4, 4);
                }
                return image;
            }
        }

        /// <summary>
        /// GetType gives the runtime type, so a subclass reports itself.
        /// </summary>
        public Type CardObjectType => GetType();

        public CardType CardType => CardType.MemberCard;
    }
}
