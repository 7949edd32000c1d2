/*
 * Persists a tile's layout: a MetroStyle reference and separate horizontal and vertical sizes
 * taken from MetroTileSize, so the two dimensions can differ.
 */
namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DataLayer.Resources;

    public class MetroTile : XPObject
    {
        private MetroStyle _style;
        private MetroTileSize _horizontalSize;
        private MetroTileSize _verticalSize;

        public MetroTile(Session session) : base(session) { }

        /// <summary>
        /// A reference without an association, so several tiles can share one style and MetroStyle
        /// keeps no collection of tiles.
        /// </summary>
        public MetroStyle Style
        {
            get { return this._style; }
            set { base.SetPropertyValue<MetroStyle>("Style", ref this._style, value); }
        }

        public MetroTileSize HorizontalSize
        {
            get { return this._horizontalSize; }
            set { base.SetPropertyValue<MetroTileSize>("HorizontalSize", ref this._horizontalSize, value); }
        }

        public MetroTileSize VerticalSize
        {
            get { return this._verticalSize; }
            set { base.SetPropertyValue<MetroTileSize>("VerticalSize", ref this._verticalSize, value); }
        }
    }
}
