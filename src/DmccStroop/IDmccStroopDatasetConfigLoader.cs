/*
 * Exposes the DmccStroopDatasetItem list, which can be replaced as a whole.
 */
using System.Collections.Generic;

namespace DmccStroop {
    public interface IDmccStroopDatasetConfigLoader {
        List<DmccStroopDatasetItem> Items { get; set; }
    }
}
