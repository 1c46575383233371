/*
 * Holds an asset record made of an id, a path, a bundle id and key/value extensions, and reads and
 * writes it as flat numbered keys 1, 2, 3 and 1000. The bundle property resolves bundle_id to a
 * bundle object through the GameConfig database and caches the result. Neither ReadKey nor Write
 * defers to the base class, so only these four fields take part in serialization.
 */
namespace com.torvinex.wolf.config
{
    using System;
    using System.ComponentModel;

    using raksha;
    using JsonFx.Json;

    using ProtoItem = raksha.ProtoItem;
    using ProtoInput = raksha.ProtoInput;
    using ProtoOutput = raksha.ProtoOutput;
    using JsonIgnoreAttribute = JsonFx.Json.JsonIgnoreAttribute;

    public class UnityAsset: RakshaItem
    {
        public UnityAsset()
        {
        }

        public UnityAsset(RakshaRoot root): base(root)
        {
        }

        [DefaultValue("")]
        public String id = String.Empty;

        [DefaultValue("")]
        public String path = String.Empty;

        /// <summary>
        /// Defaults to "extra", which is also the value a read leaves in place when key 3 is
        /// absent.
        /// </summary>
        [DefaultValue("extra")]
        public String bundle_id = "extra";

        private UnityAssetBundle _bundle;

        [JsonIgnore]
        public UnityAssetBundle bundle
        {
            // The bundle is looked up again only when _IsPropertyDirty(_bundle, bundle_id) returns
            // true; otherwise the object from the last lookup is returned.
            get
            {
                if (_IsPropertyDirty(_bundle, this.bundle_id))
                {
                    this._bundle = this.GetDb<GameConfig>().GetUnityAssetBundleById(bundle_id);
                }
                return this._bundle;
            }
        }

        /// <summary>
        /// Starts as an empty array rather than null, so Write emits key 1000 even when there are
        /// no extensions.
        /// </summary>
        public StringKeyStringValuePair[] extensions = new StringKeyStringValuePair[0];

        protected override void ReadKey(int _key, ProtoInput _input)
        {
            switch (_key)
            {
                case 1:
                    this.id = _input.ReadString();
                break;
                case 2:
                    this.path = _input.ReadString();
                break;
                case 3:
                    this.bundle_id = _input.ReadString();
                break;
                case 1000:
                    this.extensions = (StringKeyStringValuePair[])_input.ReadObjects(typeof(StringKeyStringValuePair));
                break;
                // Unknown keys are skipped, so data that carries extra keys still reads.
                default:
                    _input.Skip();
                break;
            }
        }

        public override void Write(ProtoOutput _output)
        {
            // An empty id or path is not written. On read, an absent key leaves the field at its
            // initializer value.
            if (!String.IsNullOrEmpty(this.id))
            {
                _output.Write(1, this.id);
            }
            if (!String.IsNullOrEmpty(this.path))
            {
                _output.Write(2, this.path);
            }
            // An empty bundle id is written, as on read it would otherwise become "extra".
            if (this.bundle_id != null)
            {
                _output.Write(3, this.bundle_id);
            }
            if (this.extensions != null)
            {
                _output.Write(1000, this.extensions);
            }
        }
    }
}
