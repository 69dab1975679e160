// Stand-in for the Facebook SDK: the callback every FB call answers through.
public delegate void FacebookDelegate(FBResult result);
