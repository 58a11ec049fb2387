namespace EducationUI
{
	/// <summary>
	/// Asked once a second by EducationGuideObject; set result to start the guide.
	/// </summary>
	public delegate void OnEducationGuideCheck(ref bool result);
}
