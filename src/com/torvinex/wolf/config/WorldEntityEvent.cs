/*
 * Serializes a world event that names an entity event type and an entity selector. Write emits the
 * base fields and then a nested block under key 6, and the nested call re-enters Write with
 * _rwself set to write type as key 1 and selector as key 2. ReadKey mirrors this by reading key 6
 * as a nested block into this same instance, so its keys reach the switch for type and selector.
 */
namespace com.torvinex.wolf.config
{
    using System.ComponentModel;

    using raksha;
    using ProtoItem = raksha.ProtoItem;
    using ProtoInput = raksha.ProtoInput;
    using ProtoOutput = raksha.ProtoOutput;

    public class WorldEntityEvent: WorldEvent
    {
        public WorldEntityEvent()
        {
        }

        public WorldEntityEvent(RakshaRoot root): base(root)
        {
        }

        [DefaultValue(EntityEventType.Killed)]
        public EntityEventType type;

        [DefaultValue(null)]
        public com.torvinex.wolf.config.EntitySelector selector;

        protected override void ReadKey(int _key, ProtoInput _input)
        {
            if (_rwself)
            {
                switch (_key)
                {
                    case 1:
                        // The enum is stored as its unsigned integer value and cast straight back.
                        this.type = (EntityEventType)_input.ReadUint();
                    break;
                    case 2:
                        this.selector = (EntitySelector)_input.ReadObject(typeof(EntitySelector));
                    break;
                }
            }
            else if (_key == 6)
            {
                _rwself = true;
                _input.ReadObject(this);
                _rwself = false;
            }
            else
            {
                base.ReadKey(_key, _input);
            }
        }

        public override void Write(ProtoOutput _output)
        {
            if (!_rwself)
            {
                base.Write(_output);
                _rwself = true;
                _output.Write(6, this);
                _rwself = false;
            }
            else
            {
                // Killed, the declared default, and a null selector are left out, so a read leaves
                // those fields as they were.
                if (this.type != EntityEventType.Killed)
                {
                    _output.Write(1, (uint)this.type);
                }
                if (this.selector != null)
                {
                    _output.Write(2, this.selector);
                }
            }
        }

        private bool _rwself;
    }

}
