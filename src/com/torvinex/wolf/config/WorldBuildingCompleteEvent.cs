/*
 * Serializes a world event subclass with no fields of its own, marked in the data by a nested
 * block under key 10. Write emits the base fields and then that block, which stays empty because
 * the re-entered Write does nothing while _rwself is set.
 */
namespace com.torvinex.wolf.config
{
    using raksha;
    using ProtoItem = raksha.ProtoItem;
    using ProtoInput = raksha.ProtoInput;
    using ProtoOutput = raksha.ProtoOutput;

    public class WorldBuildingCompleteEvent: WorldEvent
    {
        public WorldBuildingCompleteEvent()
        {
        }

        public WorldBuildingCompleteEvent(RakshaRoot root): base(root)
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
            else if (_key == 10)
            {
                // Setting the flag before the nested read makes the keys inside the block land in
                // the empty switch above instead of going to the base.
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
                _output.Write(10, this);
                _rwself = false;
            }
        }

        private bool _rwself;
    }

}
