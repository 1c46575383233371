/*
 * Serializes a world event that carries a mana range object, newMana. Write emits the base fields
 * and then a nested block under key 9, inside which the re-entered Write, with _rwself set, writes
 * newMana as key 1. ReadKey mirrors this by reading key 9 into this same instance, so key 1
 * reaches the switch that builds the IntRange.
 */
namespace com.torvinex.wolf.config
{
    using System.ComponentModel;

    using raksha;
    using ProtoItem = raksha.ProtoItem;
    using ProtoInput = raksha.ProtoInput;
    using ProtoOutput = raksha.ProtoOutput;

    public class WorldManaChangeEvent: WorldEvent
    {
        public WorldManaChangeEvent()
        {
        }

        public WorldManaChangeEvent(RakshaRoot root): base(root)
        {
        }

        [DefaultValue(null)]
        public IntRange newMana;

        protected override void ReadKey(int _key, ProtoInput _input)
        {
            if (_rwself)
            {
                switch (_key)
                {
                    case 1:
                        this.newMana = (IntRange)_input.ReadObject(typeof(IntRange));
                    break;
                }
            }
            else if (_key == 9)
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
                _output.Write(9, this);
                _rwself = false;
            }
            else
            {
                // A null range writes no key, and a read without key 1 leaves newMana as it was,
                // which is null on a new instance.
                if (this.newMana != null)
                {
                    _output.Write(1, this.newMana);
                }
            }
        }

        private bool _rwself;
    }

}
