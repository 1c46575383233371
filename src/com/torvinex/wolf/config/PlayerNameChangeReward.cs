/*
 * Reward granting name changes: base fields stay at the outer level, and changes goes under key 1
 * inside a nested block tagged 12, with _rwself switching ReadKey and Write between the two
 * levels.
 */
using System;
using System.ComponentModel;
using raksha;

namespace com.torvinex.wolf.config
{
	public class PlayerNameChangeReward : BaseReward
	{
		public PlayerNameChangeReward ()
		{
		}
		
		public PlayerNameChangeReward (RakshaRoot root) : base (root)
		{
		}
		
		[DefaultValue(0)]
		public Int32 changes;
		
		#region implemented abstract members of ProtoItem
		
		protected override void ReadKey (Int32 _key, ProtoInput _input)
		{
			if ( _rwself )
			{
				switch ( _key )
				{
					case 1:
						changes = _input.ReadIntZ();
						break;
				}
				
				return;
			}
			
			switch ( _key )
			{
				case 12:
					_rwself = true;
					_input.ReadObject( this );
					_rwself = false;
					break;
						
				default:
					base.ReadKey( _key, _input );
					break;
			}
		}
		
		public override void Write (ProtoOutput _output)
		{
			if ( false == _rwself )
			{
				base.Write( _output );
				_rwself = true;
				_output.Write( 12, this );
				_rwself = false;
				
				return;
			}
			
			// Zero is not written, so an absent key 1 leaves changes at its default of 0.
			if ( changes != 0 )
			{
				_output.WriteZ( 1, changes );
			}
		}
		#endregion
		
		bool _rwself;
	}
}
