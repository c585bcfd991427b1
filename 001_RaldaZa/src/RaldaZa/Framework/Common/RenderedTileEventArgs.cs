/*
 * Event data with a processed-tile count and a total tile count; only the total is exposed.
 */
using System;

namespace RaldaZa.Framework.Common
{
    public sealed class RenderedTileEventArgs : EventArgs
    {
        private int processedTiles;

        private int tileCount;

        public int TileCount
        {
            get
            {
                return this.tileCount;
            }
        }
    }
}
