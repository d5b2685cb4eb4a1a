[System.Serializable]
public enum DisplayTypess{
	regular,
	silhouette
}
