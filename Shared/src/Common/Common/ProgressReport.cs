namespace Shared.Common.Common;

/// <summary>
/// Métadonnées de progression pour une tâche longue durée
/// </summary>
public class ProgressReport {
    /// <summary>
    /// Pourcentage d'achèvement (0-100)
    /// </summary>
    public int Percentage { get; set; }

    /// <summary>
    /// Message de statut affiché à l'utilisateur
    /// </summary>
    public string Message { get; set; } = string.Empty;

    /// <summary>
    /// Indique si la progression est indéterminée (loading spinner)
    /// </summary>
    public bool IsIndeterminate { get; set; }

    /// <summary>
    /// Étape actuelle (pour les tâches avec étapes distinctes)
    /// </summary>
    public int? CurrentStep { get; set; }

    /// <summary>
    /// Nombre total d'étapes
    /// </summary>
    public int? TotalSteps { get; set; }
}
