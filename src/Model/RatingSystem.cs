/*
 * Holds one fixed rating system as static data: its identifier, seven RatingLevel values, an empty
 * descriptor and a list of content descriptors, each an ID with a Chinese label. All instances are
 * created once when the type initializes, and the properties hand back those same objects on every
 * call. FindDescriptor maps a descriptor ID to its entry in the list. Nothing here ranks levels or
 * checks which descriptors may go with which level.
 */
namespace GameManager.Model {
    /// <summary>
    /// 分级系统，这里是ESRB分级系统
    /// </summary>
    public static class RatingSystem {
        // 分级系统的id
        public static string ID {
            // Returns the same constant string, in braced GUID form, on every call.
            get { return "{768BD93D-63BE-46A9-8994-0B53C4B5248F}"; }
        }

        // 分级系统中的可选值
        public static RatingLevel Null {
            // Null is a real instance with empty text. Code can hold it in place of a null
            // reference, and it displays as blank.
            get { return s_null; }
        }
        /// <summary>
        /// Each level property returns the instance built at type initialization, so a level taken
        /// from these properties can be compared by reference. A RatingLevel created elsewhere with
        /// the same ID is a different object.
        /// </summary>
        public static RatingLevel EarlyChildhood {
            get { return s_earlyChildhood; }
        }
        public static RatingLevel EveryOne {
            get { return s_everyone; }
        }
        public static RatingLevel EveryOne10 {
            get { return s_everyone10; }
        }
        public static RatingLevel Teen {
            get { return s_teen; }
        }
        public static RatingLevel Mature {
            get { return s_mature; }
        }
        public static RatingLevel AdultsOnly {
            get { return s_adultsOnly; }
        }

        /// <summary>
        /// Its text is empty and it is not in s_descriptors. FindDescriptor therefore never returns
        /// it, and RatingDescriptorTextBox shows nothing for it.
        /// </summary>
        public static RatingDescriptor EmptyDescriptor {
            get { return s_emptyDescriptor; }
        }

        // 获取所有的分级描述
        public static System.Collections.Generic.IEnumerable<RatingDescriptor> Descriptors {
            // Enumerates in declaration order, which is also the order FindDescriptor scans.
            get { return s_descriptors; }
        }


        // 根据描述标识查找描述
        public static RatingDescriptor FindDescriptor(string id) {
            // A linear scan over the list: the first entry whose ID matches is returned.
            foreach (RatingDescriptor desc in s_descriptors) {
                // string.Compare with ignoreCase true returns 0 for IDs that differ only in letter
                // case, using the current culture's case rules. So an ID stored in lower case
                // still finds its entry.
                if (string.Compare(desc.ID, id, true) == 0) {
                    return desc;
                }
            }

            // An ID with no entry, such as one from another rating system, gives null rather than
            // EmptyDescriptor, so callers must check.
            return null;
        }

        // 静态数据部分
        private static RatingLevel s_null = new RatingLevel("{00000000-0000-0000-0000-000000000000}", string.Empty);
        /// <summary>
        /// Static initializers run in textual order before any member of the class is first used,
        /// so every level exists before a property can return it.
        /// </summary>
        private static RatingLevel s_earlyChildhood = new RatingLevel("{C9603587-8F97-48b0-B049-31F21AFD6795}", "儿童");
        private static RatingLevel s_everyone = new RatingLevel("{7A53B0BE-B92D-4e8a-A11F-8E6F9F3C575B}", "所有人");
        private static RatingLevel s_everyone10 = new RatingLevel("{9DD9B30C-E89F-4d1c-AEC4-174D7432C39B}", "10岁以上的所有人");
        private static RatingLevel s_teen = new RatingLevel("{18CD34B7-7AA3-42b9-A303-5A729B2FF228}", "青少年");
        private static RatingLevel s_mature = new RatingLevel("{78D8CC82-372F-44e4-B70C-8944DB7BCC24}", "成人");
        /// <summary>
        /// The levels carry no order value. Any ranking from EarlyChildhood to AdultsOnly exists
        /// only in how callers arrange them.
        /// </summary>
        private static RatingLevel s_adultsOnly = new RatingLevel("{11F45C2B-6B8A-4524-B294-88E7FDAAF616}", "仅成人");

        private static RatingDescriptor s_emptyDescriptor = new RatingDescriptor("{E04AAEE8-950C-43c4-B75C-D87736A7FAFD}", string.Empty);

        /// <summary>
        /// Some entries share a label but have different IDs. Lookup goes by ID only, so each stays
        /// a distinct descriptor, while the text box shows such entries with the same text. The
        /// field is typed as IEnumerable, so its users here see no Add or Remove.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<RatingDescriptor> s_descriptors =
            new System.Collections.Generic.List<RatingDescriptor>() {
                new RatingDescriptor("{35BA0703-1F11-4099-8248-F39B56EC89F5}", "涉及少量酒精内容"),
                new RatingDescriptor("{ADEA2CF9-B415-4a62-9DDD-97F29D34103A}", "少量涉及酒精的内容"),
                new RatingDescriptor("{7E0BC004-F80B-402d-A1FC-5FCDFF04DAB1}", "喝酒"),
                new RatingDescriptor("{9A82F712-5A9D-4409-9539-666BBCDFE12D}", "酒精"),
                new RatingDescriptor("{24E4B1B8-39AF-4995-85F1-08A80D618F8A}", "轻度抽烟"),
                new RatingDescriptor("{06B2A5C3-33D1-427b-9261-6703DC794E4F}", "抽烟"),
                new RatingDescriptor("{56A133B1-0512-4124-AF95-8656B499B0A7}", "少量的涉及烟草的内容"),
                new RatingDescriptor("{41D184C2-90FA-42f5-98B2-9FA4535B8F73}", "烟草内容"),
                new RatingDescriptor("{0A57866B-BC99-4b15-8853-991BB95E5B18}", "轻度吸毒"),
                new RatingDescriptor("{E8930D9B-3E94-407c-B890-FDB5025DBCA3}", "吸毒"),
                new RatingDescriptor("{C60EF3F9-13C7-4fba-ACBA-381B15707A71}", "少量的毒品内容"),
                new RatingDescriptor("{7D8397ED-DED4-46f1-BF9E-C41B8D4E4E3E}", "毒品内容"),
                new RatingDescriptor("{FB31AB08-A551-455f-AD24-B32F54E76656}", "少量喝酒和抽烟"),
                new RatingDescriptor("{E3C19090-88A0-4f49-870E-F104978B21AA}", "喝酒和抽烟"),
                new RatingDescriptor("{EECF1793-F5A2-4cac-8A10-727E17BAD988}", "轻度酒精和烟草内容"),
                new RatingDescriptor("{5D69B8E0-5CC6-4036-91FD-9BDC999BA634}", "酒精和烟草"),
                new RatingDescriptor("{851B1DBB-4953-4ddf-B6BD-90B65CCD94E3}", "轻度吸毒和喝酒"),
                new RatingDescriptor("{762EFF14-8713-4649-884E-2E295E2651B3}", "吸毒和喝酒"),
                new RatingDescriptor("{901E1559-E729-45a7-A3E7-532F983FDEB4}", "轻度毒品和酒精内容"),
                new RatingDescriptor("{67E0DE2F-AF0A-4c9d-BD79-8E72882DA79B}", "毒品和酒精内容"),
                new RatingDescriptor("{6D92BD81-28ED-4dd9-8428-72811DBD89D2}", "轻度吸毒和抽烟"),
                new RatingDescriptor("{481C8B5A-B2E0-4242-85D9-8294AC3061AE}", "吸毒和抽烟"),
                new RatingDescriptor("{0600A863-0E69-4a86-A161-6EA11F5D0C2F}", "少量的毒品和吸烟内容"),
                new RatingDescriptor("{6264D74C-241B-463d-9AE3-B0823F089633}", "毒品和烟草内容"),
                new RatingDescriptor("{838B294F-EDEC-4c2b-BCED-EC348F80A29A}", "轻度成人幽默"),
                new RatingDescriptor("{07B4529D-66F1-47e3-BA5E-153BA5785CA2}", "成人幽默"),
                new RatingDescriptor("{0EB2B6C8-4BE5-48df-9DB9-A314F40E9F2D}", "轻度部分裸体"),
                new RatingDescriptor("{7231EA3A-1ACC-4bcd-9C3A-A60EA6888B6D}", "部分裸体"),
                new RatingDescriptor("{B2688181-FFE3-4827-A850-73A67FC05285}", "轻度裸体"),
                new RatingDescriptor("{DD3146A6-20D6-4f57-A170-E621500614AD}", "裸体"),
                new RatingDescriptor("{A1471BCA-915B-4ab7-B574-A676F6E97586}", "少量的暴露性内容描述"),
                new RatingDescriptor("{B0DEC59B-3AC4-475e-90F7-242C2A60CA71}", "暴露的性内容描述"),
                new RatingDescriptor("{87B433A2-DC81-42a9-9A68-EE01F8DC5827}", "少量的性内容"),
                new RatingDescriptor("{27202CE3-EB93-49bc-A570-23AEBCC2A742}", "性内容"),
                new RatingDescriptor("{56C2626D-3794-473c-B57F-40D31D012C4C}", "少量的性暗示主题"),
                new RatingDescriptor("{B54162A2-F67F-46dc-9ED5-F6067520EC94}", "暗示性主题"),
                new RatingDescriptor("{D11A71C3-F451-4c20-8427-7D45D17BC651}", "少量的性方面的主题"),
                new RatingDescriptor("{E9476FB8-0B11-4209-9A7D-CBA553C1555D}", "性主题"),
                new RatingDescriptor("{67987CC4-6B79-4c6b-B3F0-3B6D8677BBEC}", "性主题"),
                new RatingDescriptor("{9B780834-1513-4b8c-83A9-341BBD8F8C7F}", "轻度性暴力"),
                new RatingDescriptor("{2F34037C-7838-4820-975B-2E9D6ED18E6B}", "性暴力"),
                new RatingDescriptor("{0CFCF432-3544-4f78-9426-07A36843E6BA}", "血腥描写"),
                new RatingDescriptor("{2EB1167F-D83E-48fa-A063-F5D25BE9D1E0}", "少量动画流血场景"),
                new RatingDescriptor("{8C532F4F-AE69-4684-95D6-A89E25DD8692}", "轻度卡通暴力"),
                new RatingDescriptor("{D65663FB-D977-4641-A742-5B47E6D8B81C}", "含有暴力内容的卡通"),
                new RatingDescriptor("{C4BC3674-E649-470e-8C2B-5EFF5907213E}", "血腥动画"),
                new RatingDescriptor("{6AB026D3-FAD5-4a18-A53B-2CAFA358AE8F}", "少量流血场景"),
                new RatingDescriptor("{63F53B27-00DC-47a8-8211-8C6BB68FBFED}", "少量流血和血液凝结场景"),
                new RatingDescriptor("{ABE23B46-7F9F-495b-B4A9-87F41743727F}", "鲜血淋漓的场景"),
                new RatingDescriptor("{21830D66-40E6-4484-A3B6-F74029428C3A}", "轻度的暴力幻想"),
                new RatingDescriptor("{9BE7B916-F237-4328-8157-24282DA66151}", "暴力幻想"),
                new RatingDescriptor("{F8635B3A-C121-480a-9090-31DAA90490D0}", "轻度暴力"),
                new RatingDescriptor("{BE562A5F-2A80-4c28-9752-74C696E2ABAF}", "暴力"),
                new RatingDescriptor("{B380A089-91B9-429a-A74C-EFDC38EDB352}", "轻度暴力内容"),
                new RatingDescriptor("{D1152AE8-386A-487e-83E5-D56E7F59ED12}", "暴力内容"),
                new RatingDescriptor("{2E453AA7-FB69-4250-A068-F111B57DD8C8}", "少量的激烈暴力场景"),
                new RatingDescriptor("{4BDB9E0D-53CF-4a28-865F-B315818E7627}", "含有激烈的暴力内容"),
                new RatingDescriptor("{E3C3499A-5BBB-402a-A2F8-FF2B35D597C1}", "寓教于乐"),
                new RatingDescriptor("{8730ABFA-476C-48d7-976C-149E36EFA57E}", "信息"),
                new RatingDescriptor("{22F2530E-A42D-4351-A7F1-0242CFEFF822}", "语言"),
                new RatingDescriptor("{1A796A5D-1E25-4862-9443-1550578FF4C4}", "少量的粗俗语言"),
                new RatingDescriptor("{708114E1-E1EE-4a07-A73E-5EEE3DBD6E32}", "轻度粗俗语言"),
                new RatingDescriptor("{D49A8F0C-B183-4a34-8D86-33F2DC0E2D6C}", "粗俗语言"),
                new RatingDescriptor("{1D883E73-29D1-462f-82EC-D7A0665B8CCF}", "歌词"),
                new RatingDescriptor("{40B262D1-11AA-43c2-B7BA-63A9F5756A06}", "轻度粗俗歌曲"),
                new RatingDescriptor("{F54E3025-9AD6-4809-AB47-9BC9C4D624F8}", "轻度粗俗歌曲"),
                new RatingDescriptor("{E6215F31-2724-4f77-B455-75FB93F59290}", "粗俗歌曲"),
                new RatingDescriptor("{7DBCD444-5526-4370-82DB-9166FE173447}", "轻度滑稽恶作剧"),
                new RatingDescriptor("{9F3B6BCD-A23B-4645-B3D1-FF8CB32A096F}", "恶作剧"),
                new RatingDescriptor("{20265258-897E-4f61-A424-E17F19F06FC3}", "轻度粗俗幽默"),
                new RatingDescriptor("{854E435E-3100-4b46-B7E1-19EDEE9FEC59}", "粗俗幽默"),
                new RatingDescriptor("{A7470A80-2753-4f71-B916-0C783E746639}", "轻度模拟赌博"),
                new RatingDescriptor("{039CEFE8-73E5-4dc3-BC5F-F6B19EA4A5FE}", "模拟赌博"),
                new RatingDescriptor("{5990705B-1E85-4435-AE11-129B9319FF09}", "模拟赌博"),
                new RatingDescriptor("{10404D7B-46B7-44b0-87F2-D6CB48651027}", "轻度真实赌博"),
                new RatingDescriptor("{28B44B60-7309-491f-AE89-EBF1B6752FFA}", "真实赌博"),
                new RatingDescriptor("{F1752124-8124-4751-B2D0-F25EC83DB071}", "需有成人陪伴")
            };
    }
}
