/*
 * Defines a LegacyGame subtype whose rating comes from a fixed table rather than from data held
 * for each game. The static constructor builds a case-insensitive map from game ID strings to a
 * rating level and a descriptor list. Each descriptor is looked up through
 * RatingSystem.FindDescriptor. OnLoadRegistryInfo copies the table entry for the registry entry's
 * GameID into Rating. A fixed refresh value is exposed both publicly and through the RefreshTime
 * override, so every instance reports the same number.
 */
using System;
using System.Collections.Generic;
using GameManager.Model.Registry;

namespace GameManager.Model
{
    public class OldVersionGame : LegacyGame
    {
        /// <summary>
        /// Static, so callers can read the value without an instance; it is the same number that
        /// RefreshTime returns.
        /// </summary>
        public static long TimeToRefreshData
        {
            get { return s_timeToRefreshData; }
        }

        public OldVersionGame()
            : base()
        {
        }

        protected override long RefreshTime
        {
            get { return s_timeToRefreshData; }
        }

        protected override void OnLoadRegistryInfo(GameRegistryEntry regEntry)
        {
            // The indexer throws KeyNotFoundException for a GameID that is not among the six table
            // keys, so only games listed in the static constructor can load here; letter case in
            // the ID does not matter.
            OldRatingInfo ratingInfo = s_ratingInfoMap[regEntry.GameID];
            // Level is assigned by reference from the shared table entry, while the descriptors
            // are appended to whatever Rating.Descriptors already holds.
            Rating.Level = ratingInfo.Level;
            Rating.Descriptors.AddRange(ratingInfo.Descriptors);
        }

        /// <summary>
        /// Pairs a rating level with its descriptors for one table entry; the constructor creates
        /// the list so that entries can add to it at once.
        /// </summary>
        private class OldRatingInfo
        {
            public OldRatingInfo()
            {
                Descriptors = new List<RatingDescriptor>();
            }

            public RatingLevel Level
            {
                get;
                set;
            }

            public IList<RatingDescriptor> Descriptors
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Runs once, before the type is first used. Each block creates a fresh OldRatingInfo, sets
        /// its level, adds its descriptors and registers it under one game ID. Reusing one object
        /// across keys would make those entries share a level and list.
        /// </summary>
        static OldVersionGame()
        {
            // Returned unchanged by both TimeToRefreshData and RefreshTime.
            s_timeToRefreshData = 2650466592000000000;
            
            // OrdinalIgnoreCase lets registry GameIDs match whatever letter case they use; the
            // keys below mix upper and lower case.
            s_ratingInfoMap = new Dictionary<string, OldRatingInfo>(StringComparer.OrdinalIgnoreCase);

            OldRatingInfo curRatingInfo = new OldRatingInfo();
            curRatingInfo.Level = RatingSystem.EarlyChildhood;
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{E3C3499A-5BBB-402a-A2F8-FF2B35D597C1}"));
            // Dictionary.Add throws on a duplicate key, which would make type initialization fail,
            // so every key here must be distinct even ignoring letter case.
            s_ratingInfoMap.Add("{b5eef1e4-c4b6-4265-9169-0d753f0790eb}", curRatingInfo);

            curRatingInfo = new OldRatingInfo();
            curRatingInfo.Level = RatingSystem.EveryOne;
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{9F3B6BCD-A23B-4645-B3D1-FF8CB32A096F}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{F8635B3A-C121-480a-9090-31DAA90490D0}"));
            s_ratingInfoMap.Add("{00462F9A-98FB-4A7A-B7B4-EF2E70514E4F}", curRatingInfo);

            curRatingInfo = new OldRatingInfo();
            curRatingInfo.Level = RatingSystem.EveryOne10;
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{9A82F712-5A9D-4409-9539-666BBCDFE12D}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{41D184C2-90FA-42f5-98B2-9FA4535B8F73}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{1A796A5D-1E25-4862-9443-1550578FF4C4}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{BE562A5F-2A80-4c28-9752-74C696E2ABAF}"));
            s_ratingInfoMap.Add("{66408a98-d9e6-422d-aa49-bf87fb2dac8a}", curRatingInfo);

            curRatingInfo = new OldRatingInfo();
            curRatingInfo.Level = RatingSystem.Teen;
            // The same descriptor ID can appear under several levels, as it does here and in the
            // Mature and EveryOne10 entries.
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{BE562A5F-2A80-4c28-9752-74C696E2ABAF}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{9F3B6BCD-A23B-4645-B3D1-FF8CB32A096F}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{0CFCF432-3544-4f78-9426-07A36843E6BA}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{ABE23B46-7F9F-495b-B4A9-87F41743727F}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{1A796A5D-1E25-4862-9443-1550578FF4C4}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{B54162A2-F67F-46dc-9ED5-F6067520EC94}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{22F2530E-A42D-4351-A7F1-0242CFEFF822}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{40B262D1-11AA-43c2-B7BA-63A9F5756A06}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{D65663FB-D977-4641-A742-5B47E6D8B81C}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{854E435E-3100-4b46-B7E1-19EDEE9FEC59}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{9A82F712-5A9D-4409-9539-666BBCDFE12D}"));
            s_ratingInfoMap.Add("{005ACBAB-3521-4EDA-8FC0-D926DD3053F8}", curRatingInfo);

            curRatingInfo = new OldRatingInfo();
            curRatingInfo.Level = RatingSystem.Mature;
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{0CFCF432-3544-4f78-9426-07A36843E6BA}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{22F2530E-A42D-4351-A7F1-0242CFEFF822}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{BE562A5F-2A80-4c28-9752-74C696E2ABAF}"));
            s_ratingInfoMap.Add("{a978f4e9-dbc2-4da7-98b6-3881941afee2}", curRatingInfo);

            curRatingInfo = new OldRatingInfo();
            curRatingInfo.Level = RatingSystem.AdultsOnly;
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{ABE23B46-7F9F-495b-B4A9-87F41743727F}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{4BDB9E0D-53CF-4a28-865F-B315818E7627}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{D49A8F0C-B183-4a34-8D86-33F2DC0E2D6C}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{B0DEC59B-3AC4-475e-90F7-242C2A60CA71}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{E8930D9B-3E94-407c-B890-FDB5025DBCA3}"));
            curRatingInfo.Descriptors.Add(RatingSystem.FindDescriptor("{DD3146A6-20D6-4f57-A170-E621500614AD}"));
            s_ratingInfoMap.Add("{748eedd0-3996-4d53-bb39-b6c87bd25035}", curRatingInfo);
        }

        /// <summary>
        /// Readonly and assigned only in the static constructor, so neither the value nor the table
        /// reference below can be replaced later.
        /// </summary>
        private static readonly long s_timeToRefreshData;

        private static readonly IDictionary<string, OldRatingInfo> s_ratingInfoMap;
    }
}
