/*
 * Represents a space unit whose node is its main node, and supplies positions both for units
 * moving inside it and for units arriving from outside. createNode derives a containment rect and
 * three spawn strips around the world node. getMoveBox caches one clamp box per group, and
 * getOutsideXY draws a random point inside a randomly chosen strip.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FairyGUI;
using EducationUI;

public class Space : Unit
{
	public SpaceConfig spaceConfig
	{
		get;
		private set;
	}

	public Rect containsBox;

	private Dictionary<int, SpaceMoveBox> _moveBoxes;

	private Dictionary<int, Vector4> _outsideBoxs;

	protected override void prepareCreate()
	{
		base.prepareCreate();
		this._moveBoxes = new Dictionary<int, SpaceMoveBox>();
		this._outsideBoxs = new Dictionary<int, Vector4>();
	}

	protected override void createNode()
	{
		base.createNode();
		this.node = this.mainNode;
		this.nodeExist = true;
		Vector2 size = this.mainNode.size;
		float margin = 100f;
		this.containsBox = default(Rect);
		// The rect extends 2 * margin, that is 200, past every edge. A 750 by 1334 node gives x
		// from -200 to 950 and y from -200 to 1534.
		this.containsBox.xMin = 0f - 2 * margin;
		this.containsBox.xMax = size.x + 2 * margin;
		this.containsBox.yMin = 0f - 2 * margin;
		this.containsBox.yMax = size.y + 2 * margin;
		EducationWorldNode worldNode = this.mainNode.worldNode;
		int outsideSize = 200;
		float outsideMinX = worldNode.x - outsideSize;
		float outsideMinY = worldNode.y - outsideSize;
		float outsideMaxX = worldNode.x + worldNode.actualWidth + outsideSize;
		float outsideMaxY = worldNode.y + worldNode.actualHeight + outsideSize;
		// Each Vector4 holds x, y, width and height. Strip 0 spans the full expanded width and is
		// 200 high; strip 1 is a 200-wide column on the low-x side; strip 2 is a 200-wide column
		// starting at the main node's actual width.
		this._outsideBoxs[0] = new Vector4(outsideMinX, outsideMinY, outsideMaxX - outsideMinX, outsideSize);
		this._outsideBoxs[1] = new Vector4(outsideMinX, outsideMinY, outsideSize, outsideMaxY - outsideMinY);
		this._outsideBoxs[2] = new Vector4(this.mainNode.actualWidth, outsideMinY, outsideSize, outsideMaxY - outsideMinY);
	}

	protected override void createExtraParts()
	{
		base.createExtraParts();
		this.triggerSkillInterval("SpaceSkill" + this.mainData.spaceConfig.skill.id, "Display", false, null, false);
		this.spaceConfig = this.mainData.spaceConfig;
	}

	protected override void deleteExtraParts()
	{
		this.spaceConfig = null;
		base.deleteExtraParts();
	}

	/// <summary>
	/// The first call for a group fixes that group's box; later calls with a different size return
	/// the cached box unchanged.
	/// </summary>
	public SpaceMoveBox getMoveBox(int group, Vector2 size)
	{
		SpaceMoveBox spaceMoveBox = null;
		if (this._moveBoxes.TryGetValue(group, out spaceMoveBox))
		{
			return spaceMoveBox;
		}
		spaceMoveBox = new SpaceMoveBox();
		spaceMoveBox.minX = size.x * 0.5f;
		spaceMoveBox.maxX = this.mainNode.worldNode.width - size.x * 0.5f;
		spaceMoveBox.minY = size.y * 0.5f;
		spaceMoveBox.maxY = this.mainNode.worldNode.height - size.y * 0.5f;
		spaceMoveBox.updateBox();
		this._moveBoxes[group] = spaceMoveBox;
		return spaceMoveBox;
	}

	public Vector2 getOutsideXY()
	{
		// The index must fall between 0 and Count - 1 to match the keys 0, 1 and 2; otherwise the
		// dictionary lookup throws.
		int index = IntConvert.toCCRandomIndex(this._outsideBoxs.Count);
		Vector4 vector = this._outsideBoxs[index];
		float x = vector.x + FloatConvert.toCCRandom01(vector.z);
		float y = vector.y + FloatConvert.toCCRandom01(vector.w);
		return new Vector2(x, y);
	}
}
