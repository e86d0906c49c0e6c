namespace Rallato.POAssist.Progress.Mouth {
	using System;

	/// <summary>
	/// Defines methods a perio mouth must implement to be a filtered mouth.
	/// </summary>
	/// <remarks>
	/// Perio mimics the mouths in the dental classes, however Perio is a new client that is developed in
	/// this environment. Since the perio team is seperate from the Dental team, in order not to write any code
	/// while working on the dental upgrade project, the classes are mimicked as much as possible.
	/// </remarks>
	internal interface IPerioMouthFilter {
		/// <summary>
		/// Gets a value indicating whether the tooth is extracted or not.
		/// </summary>
		/// <param name="toothPosition">Location of the tooth.</param>
		/// <returns>Whether the tooth is extracted.</returns>
		bool ToothIsExtracted(short toothPosition);
		/// <summary>
		/// Gets a value indicating whether a crown exists on the tooth.
		/// </summary>
		/// <param name="toothPosition">Location of the tooth.</param>
		/// <returns>Whether a crown exists on the tooth.</returns>
		bool ToothHasCrown(short toothPosition);
		/// <summary>
		/// Gets a value indicating whether the tooth is an implant.
		/// </summary>
		/// <param name="toothPosition">Location of the tooth.</param>
		/// <returns>Whether the tooth is an implant.</returns>
		bool ToothIsImplant(short toothPosition);
		/// <summary>
		/// Gets a value indicating whether the tooth is an impacted mesial.
		/// </summary>
		/// <param name="toothPosition">Location of the tooth.</param>
		/// <returns>Whether the tooth is an impacted mesial.</returns>
		bool ToothIsImpactedMesial(short toothPosition);
		/// <summary>
		/// Gets a value indicating whether the tooth is an impacted distal.
		/// </summary>
		/// <param name="toothPosition">Location of the tooth.</param>
		/// <returns>Whether the tooth is an impacted distal.</returns>
		bool ToothIsImpactedDistal(short toothPosition);
		/// <summary>
		/// Gets a value indicating whether the tooth is a pontic or not.
		/// </summary>
		/// <param name="toothPosition">Location of the tooth.</param>
		/// <returns>Whether the tooth is a pontic.</returns>
		bool ToothIsPontic(short toothPosition);
		/// <summary>
		/// Gets a value indicating whether the tooth is an unerupted or not.
		/// </summary>
		/// <param name="toothPosition">Location of the tooth.</param>
		/// <returns>Whether the tooth is an unerupted.</returns>
		bool ToothIsUnerupted(short toothPosition);

		/// <summary>
		/// Gets or sets the end date when filters should be applied to the mouth.
		/// </summary>
		/// <value>The date of the end of the range.</value>
		DateTime ToDate { get; set; }
	}
}
