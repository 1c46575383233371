/*
 * Battle-boost config record: plain fields are read from and written to the proto stream by
 * numbered key. Three properties resolve the image, UI sprite and ability ids into GameConfig
 * objects on demand, each caching its result in a private field.
 */
using System;
using System.ComponentModel;
using raksha;
using JsonFx.Json;

namespace com.torvinex.wolf.config
{
	public class BattleBoost : RakshaItem
	{
		public BattleBoost ()
		{
		}
		
		public BattleBoost (RakshaRoot root) : base (root)
		{
		}
		
		[JsonIgnore]
		public UnityAsset image
		{
			get
			{
				// Each of these getters calls GetDb<GameConfig>() again only when _IsPropertyDirty
				// flags the cached object as out of step with its id; otherwise the cached value
				// is returned as is.
				if ( _IsPropertyDirty( _image, image_id ) )
				{
					_image = GetDb<GameConfig>().GetUnityAssetById( image_id );
				}
				
				return _image;
			}
		}
		UnityAsset _image;
		
		[DefaultValue("")]
		public String image_id = String.Empty;
		
		[JsonIgnore]
		public ScalingSprite uiImage
		{
			get
			{
				if ( _IsPropertyDirty( _uiImage, uiImage_id ) )
				{
					_uiImage = GetDb<GameConfig>().GetScalingSpriteById( uiImage_id );
				}
				
				return _uiImage;
			}
		}
		ScalingSprite _uiImage;
		
		[DefaultValue("")]
		public String uiImage_id = String.Empty;
		
		[JsonIgnore]
		public AbilityTemplate ability
		{
			get
			{
				if ( _IsPropertyDirty( _ability, ability_id ) )
				{
					_ability = GetDb<GameConfig>().GetAbilityById( ability_id );
				}
				
				return _ability;
			}
		}
		AbilityTemplate _ability;
		
		[DefaultValue("")]
		public String ability_id = String.Empty;
		
		[DefaultValue(0)]
		public Int32 rarity;
		
		[DefaultValue("")]
		public String id = String.Empty;

		[DefaultValue("")]
		public String name = String.Empty;

		[DefaultValue("")]
		public String description = String.Empty;

		/// <summary>
		/// Starts as an empty array rather than null, so Write sends key 100 unless this is set to
		/// null.
		/// </summary>
		public StringKeyStringValuePair[] extensions = new StringKeyStringValuePair[0];
		
		#region implemented abstract members of ProtoItem
		
		protected override void ReadKey (Int32 _key, ProtoInput _input)
		{
			switch ( _key )
			{
			// Keys 5 to 7 have no case here and, like any other unlisted key, go to _input.Skip()
			// in the default case.
			case 1:
				id = _input.ReadString();
				break;
			case 2:
				rarity = _input.ReadIntZ();
				break;
			case 3:
				name = _input.ReadString();
				break;
			case 4:
				description = _input.ReadString();
				break;
			case 8:
				image_id = _input.ReadString();
				break;
			case 9:
				uiImage_id = _input.ReadString();
				break;
			case 10:
				ability_id = _input.ReadString();
				break;
			case 100:
				extensions = (StringKeyStringValuePair[]) _input.ReadObjects( typeof(StringKeyStringValuePair) );
				break;
				
			default:
				// Skipping unknown keys lets a stream that carries extra fields still load.
				_input.Skip();
				break;
			}
		}
		
		public override void Write (ProtoOutput _output)
		{
			// Fields at their defaults are left out, so a reader that finds a key missing keeps
			// the field initializer value instead.
			if ( String.IsNullOrEmpty( id ) == false )
			{
				_output.Write( 1, id );
			}
			if ( rarity != 0 )
			{
				_output.WriteZ( 2, rarity );
			}
			if ( name != String.Empty )
			{
				_output.Write( 3, name );
			}
			if ( description != String.Empty )
			{
				_output.Write( 4, description );
			}
			if ( String.IsNullOrEmpty( image_id ) == false )
			{
				_output.Write( 8, image_id );
			}
			if ( String.IsNullOrEmpty( uiImage_id ) == false )
			{
				_output.Write( 9, uiImage_id );
			}
			if ( String.IsNullOrEmpty( ability_id ) == false )
			{
				_output.Write( 10, ability_id );
			}
			if ( extensions != null )
			{
				_output.Write( 100, extensions );
			}
		}
		#endregion
	}
}
