/*
 * Serializes a world event subclass with no fields of its own. Write emits the base fields and
 * then an empty nested block under key 11, which marks this subclass in the data. ReadKey turns
 * key 11 into a nested read of this same instance and passes other keys to the base.
 */
namespace com.torvinex.wolf.config
{
    using raksha;
    using ProtoItem = raksha.ProtoItem;
    using ProtoInput = raksha.ProtoInput;
    using ProtoOutput = raksha.ProtoOutput;

    public class WorldTickEvent: WorldEvent
    {
        public WorldTickEvent()
        {
        }

        public WorldTickEvent(RakshaRoot root): base(root)
        {
        }

        protected override void ReadKey(int _key, ProtoInput _input)
        {
            if (_rwself)
            {
                switch (_key)
                {
                    default:
                    break;
                }
            }
            else if (_key == 11)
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
                // The flag is set only around the nested write, so the re-entered call writes
                // nothing and does not recurse again.
                _output.Write(11, this);
                _rwself = false;
            }
        }

        private bool _rwself;
    }

}
