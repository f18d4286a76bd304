using UnityEngine;

/// <summary>
/// Ring shop, reached from the boxer shop. It lists, prices and sells rings and rewards videos as
/// SelecRingManager does, and reports each purchase as a ring bought in the shop.
/// </summary>
public class CompraRingManager : SelecRingManager
{
	public static CompraRingManager compraRingManager;

	protected override void Awake ()
	{
		base.Awake ();
		if (compraRingManager == null) {
			compraRingManager = this;
		}
	}

	protected override void cuentaCompra ()
	{
		PlayServicesController.Instance.compRingBoxeadores ();
	}
}
