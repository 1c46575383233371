/*
 * Serializes a world event that carries a game event type. Write emits the base fields and then a
 * nested block under key 5, and the nested call re-enters Write with _rwself set to write only the
 * type. ReadKey reads key 5 as a nested block into this same instance with the flag set, and sends
 * any other outer key to the base.
 */
namespace com.torvinex.wolf.config
{
    using System.ComponentModel;

    using raksha;
    using ProtoItem = raksha.ProtoItem;
    using ProtoInput = raksha.ProtoInput;
    using ProtoOutput = raksha.ProtoOutput;

    public class WorldGameEvent: WorldEvent
    {
        public WorldGameEvent()
        {
        }

        public WorldGameEvent(RakshaRoot root): base(root)
        {
        }

        [DefaultValue(WorldGameEventType.Init)]
        public WorldGameEventType type;

        protected override void ReadKey(int _key, ProtoInput _input)
        {
            if (_rwself)
            {
                switch (_key)
                {
                    case 1:
                        this.type = (WorldGameEventType)_input.ReadUint();
                    break;
                }
            }
            else if (_key == 5)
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
                _output.Write(5, this);
                _rwself = false;
            }
            else
            {
                // Init, the declared default, is not written; any other type goes out as its
                // unsigned integer value under key 1.
                if (this.type != WorldGameEventType.Init)
                {
                    _output.Write(1, (uint)this.type);
                }
            }
        }

        private bool _rwself;
    }

}
