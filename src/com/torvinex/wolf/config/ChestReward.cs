/*
 * Chest reward holding a chest id and a count: base fields are written first, then both values go
 * in a nested block under key 10. _rwself selects outer or inner key handling in ReadKey and
 * Write, and chestId resolves chestId_id through GetClientChestById.
 */
using System;
using System.ComponentModel;
using raksha;
using JsonFx.Json;

namespace com.torvinex.wolf.config
{
	public class ChestReward : BaseReward
	{
		public ChestReward ()
		{
		}
		
		public ChestReward (RakshaRoot root) : base (root)
		{
		}
		
		[JsonIgnore]
		public ClientChestTemplate chestId
		{
			get
			{
				if ( _IsPropertyDirty( _chestId, chestId_id ) )
				{
					_chestId = GetDb<GameConfig>().GetClientChestById( chestId_id );
				}
				
				return _chestId;
			}
		}
		ClientChestTemplate _chestId;
		
		[DefaultValue("")]
		public String chestId_id = String.Empty;
		
		/// <summary>
		/// quantity starts at 1 and Write omits it when it is 1, so a block with no key 2 reads
		/// back as one chest; for example, quantity 3 is written, while quantity 1 is not.
		/// </summary>
		[DefaultValue(1)]
		public Int32 quantity = 1;
		
		#region implemented abstract members of ProtoItem
		
		protected override void ReadKey (Int32 _key, ProtoInput _input)
		{
			if ( _rwself )
			{
				switch ( _key )
				{
					case 1:
						chestId_id = _input.ReadString();
						break;
					case 2:
						quantity = _input.ReadIntZ();
						break;
				}
				
				return;
			}
			
			switch ( _key )
			{
				case 10:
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
				_output.Write( 10, this );
				_rwself = false;
				
				return;
			}
			
			if ( String.IsNullOrEmpty( chestId_id ) == false )
			{
				_output.Write( 1, chestId_id );
			}
			if ( quantity != 1 )
			{
				_output.WriteZ( 2, quantity );
			}
		}
		#endregion
		
		bool _rwself;
	}
}
