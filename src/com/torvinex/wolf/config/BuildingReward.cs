/*
 * Building reward: base reward fields stay at the outer level, and building_id sits under key 2
 * inside a nested block tagged 14. The _rwself flag tells ReadKey and Write whether they are at
 * the outer level or inside that block, and building looks the id up in GameConfig on demand.
 */
using System;
using System.ComponentModel;
using raksha;
using JsonFx.Json;

namespace com.torvinex.wolf.config
{
	public class BuildingReward : BaseReward
	{
		public BuildingReward ()
		{
		}
		
		public BuildingReward (RakshaRoot root) : base (root)
		{
		}
		
		[JsonIgnore]
		public BuildingTemplate building
		{
			get
			{
				if ( _IsPropertyDirty( _building, building_id ) )
				{
					_building = GetDb<GameConfig>().GetBuildingById( building_id );
				}
				
				return _building;
			}
		}
		BuildingTemplate _building;
		
		[DefaultValue("")]
		public String building_id = String.Empty;
		
		#region implemented abstract members of ProtoItem
		
		protected override void ReadKey (Int32 _key, ProtoInput _input)
		{
			if ( _rwself )
			{
				switch ( _key )
				{
					case 2:
						building_id = _input.ReadString();
						break;
				}
				
				return;
			}
			
			switch ( _key )
			{
				case 14:
					// The flag is set before ReadObject(this) so nested keys reach the inner
					// switch rather than base.ReadKey, and cleared afterwards so later outer keys
					// do not.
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
				_output.Write( 14, this );
				_rwself = false;
				
				return;
			}
			
			if ( String.IsNullOrEmpty( building_id ) == false )
			{
				_output.Write( 2, building_id );
			}
		}
		#endregion
		
		bool _rwself;
	}
}
