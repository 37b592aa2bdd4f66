namespace FlashCalc
{
	/// <summary>
	/// One problem of an examination: the sum of the flashed numbers and the user's answer.
	/// </summary>
	public struct ClassExamProperty
	{
		public int RightAnswer;

		public int UserAnswer;
	}

	/// <summary>
	/// The ten problems of one examination.
	/// </summary>
	public class ClassExam
	{
		public ClassExamProperty[] Property = new ClassExamProperty[10];
	}
}
