/*
 * Serializes a world event that carries one flag, won. Write emits the base fields and then a
 * nested block under key 12, and the nested call re-enters Write with _rwself set, which writes
 * only won. Reading mirrors this: key 12 reads a nested block into this same instance with the
 * flag set, so its keys reach the switch for won.
 */
namespace com.torvinex.wolf.config
{
    using System;
    using System.ComponentModel;

    using raksha;
    using ProtoItem = raksha.ProtoItem;
    using ProtoInput = raksha.ProtoInput;
    using ProtoOutput = raksha.ProtoOutput;

    public class WorldBackFromBattleEvent: WorldEvent
    {
        public WorldBackFromBattleEvent()
        {
        }

        public WorldBackFromBattleEvent(RakshaRoot root): base(root)
        {
        }

        [DefaultValue(false)]
        public Boolean won;

        protected override void ReadKey(int _key, ProtoInput _input)
        {
            if (_rwself)
            {
                switch (_key)
                {
                    case 1:
                        this.won = _input.ReadBool();
                    break;
                }
            }
            else if (_key == 12)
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
                _output.Write(12, this);
                _rwself = false;
            }
            else
            {
                // won is written only when true, so a false value leaves key 1 out and a read then
                // leaves the field unchanged.
                if (this.won != false)
                {
                    _output.Write(1, this.won);
                }
            }
        }

        private bool _rwself;
    }

}
