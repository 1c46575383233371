/*
 * Serializes a world event subclass that has no fields of its own. Write emits the base fields and
 * then an empty nested block under key 7, and ReadKey passes every other outer key to the base.
 * The _rwself flag tells the nested calls apart from the outer ones.
 */
namespace com.torvinex.wolf.config
{
    using raksha;
    using ProtoItem = raksha.ProtoItem;
    using ProtoInput = raksha.ProtoInput;
    using ProtoOutput = raksha.ProtoOutput;

    public class EvaluateContextEvent: WorldEvent
    {
        public EvaluateContextEvent()
        {
        }

        public EvaluateContextEvent(RakshaRoot root): base(root)
        {
        }

        protected override void ReadKey(int _key, ProtoInput _input)
        {
            // While the flag is set, this class has no keys of its own, so every key read inside
            // the nested block is ignored.
            if (_rwself)
            {
                switch (_key)
                {
                    default:
                    break;
                }
            }
            else if (_key == 7)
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
                _output.Write(7, this);
                _rwself = false;
            }
        }

        private bool _rwself;
    }

}
