using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Assets are looked up by key. GetAvailableAssetNames lists the names that GetText,
    /// GetImageByteArray and PerformClick accept.
    /// </summary>
    interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression manually, if NO_IMPRESSION is not set in AdLoader.
        /// </summary>
        void RecordImpression();
    }
}
