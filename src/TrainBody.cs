/*
 * Marks a train car; all its behaviour comes from Body2dEntity.
 */
using UnityEngine;

public class TrainBody : Body2dEntity {

}
