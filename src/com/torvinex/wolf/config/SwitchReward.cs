/*
 * Reward tied to a player switch: base fields come first, then playerSwitch_id goes under key 1 in
 * a nested block tagged 16. _rwself selects outer or inner key handling, and playerSwitch resolves
 * the id through GetPlayerSwitcheById on demand.
 */
using System;
using System.ComponentModel;
using raksha;
using JsonFx.Json;

namespace com.torvinex.wolf.config
{
	public class SwitchReward : BaseReward
	{
		public SwitchReward ()
		{
		}
		
		public SwitchReward (RakshaRoot root) : base (root)
		{
		}
		
		[JsonIgnore]
		public PlayerSwitch playerSwitch
		{
			get
			{
				if ( _IsPropertyDirty( _playerSwitch, playerSwitch_id ) )
				{
					_playerSwitch = GetDb<GameConfig>().GetPlayerSwitcheById( playerSwitch_id );
				}
				
				return _playerSwitch;
			}
		}
		PlayerSwitch _playerSwitch;
		
		[DefaultValue("")]
		public String playerSwitch_id = String.Empty;
		
		#region implemented abstract members of ProtoItem
		
		protected override void ReadKey (Int32 _key, ProtoInput _input)
		{
			if ( _rwself )
			{
				switch ( _key )
				{
					case 1:
						playerSwitch_id = _input.ReadString();
						break;
				}
				
				return;
			}
			
			switch ( _key )
			{
				case 16:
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
				// Base fields come before the nested block; _rwself is set only around writing
				// this object as key 16, so any re-entry into Write during that call emits only
				// playerSwitch_id.
				base.Write( _output );
				_rwself = true;
				_output.Write( 16, this );
				_rwself = false;
				
				return;
			}
			
			if ( String.IsNullOrEmpty( playerSwitch_id ) == false )
			{
				_output.Write( 1, playerSwitch_id );
			}
		}
		#endregion
		
		bool _rwself;
	}
}
