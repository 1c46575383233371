/*
 * Stores the tile entity and building template shown by a world-tracking context panel; subclasses
 * call End to raise Ended, and TryGoBack defaults to false.
 */
using System;
using UnityEngine;
using com.torvinex.wolf.config;

public abstract class CanvasContextBase : WorldTrackingUI
{
	protected TileEntity CurrentEntity;
	protected BuildingTemplate buildingTemplate;
	public event Action Ended;

	public virtual void Populate(TileEntity entity)
	{
		CurrentEntity = entity;
		buildingTemplate = entity.TemplateAsBuilding;
	}
	protected virtual void End()
	{
		if (Ended != null)
		{
			Ended();
		}
	}
	public virtual bool TryGoBack()
	{
		return false;
	}
}
