/*
 * Alliance-role reward: the base reward fields stay at the outer level, and this class's role_id
 * goes inside a nested block under key 8 of the same message. A _rwself flag switches ReadKey and
 * Write between the outer level and that block, and role resolves role_id through GameConfig on
 * demand.
 */
using System;
using System.ComponentModel;
using raksha;
using JsonFx.Json;

namespace com.torvinex.wolf.config
{
	public class AllianceRoleReward : BaseReward
	{
		public AllianceRoleReward ()
		{
		}
		
		public AllianceRoleReward (RakshaRoot root) : base (root)
		{
		}
		
		[JsonIgnore]
		public AllianceRole role
		{
			get
			{
				// The role is looked up again only when _IsPropertyDirty reports that the cached
				// object no longer matches role_id.
				if ( _IsPropertyDirty( _role, role_id ) )
				{
					_role = GetDb<GameConfig>().GetAllianceRoleConfigById( role_id );
				}
				
				return _role;
			}
		}
		AllianceRole _role;
		
		[DefaultValue("")]
		public String role_id = String.Empty;
		
		#region implemented abstract members of ProtoItem
		
		protected override void ReadKey (Int32 _key, ProtoInput _input)
		{
			if ( _rwself )
			{
				switch ( _key )
				{
					case 1:
						role_id = _input.ReadString();
						break;
				}
				
				return;
			}
			
			switch ( _key )
			{
				case 8:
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
				_output.Write( 8, this );
				_rwself = false;
				
				return;
			}
			
			if ( String.IsNullOrEmpty( role_id ) == false )
			{
				_output.Write( 1, role_id );
			}
		}
		#endregion
		
		bool _rwself;
	}
}
